// Stand-in for UnityEngine.Component and UnityEngine.Behaviour (Unity engine): parts attached to a GameObject.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal bool awoken, started, onEnabled;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal virtual bool isEnabled { get { return true; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }

		/// <summary>
		/// This stub defaults to DontRequireReceiver, so a message nobody handles passes silently;
		/// Unity's default, RequireReceiver, logs an error.
		/// </summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.DontRequireReceiver)
		{
			gameObject.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;

		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				if (destroyed) return;
				if (value) Engine.Activate(this); else Engine.Deactivate(this);
			}
		}

		internal override bool isEnabled { get { return enabledValue; } }
	}
}
