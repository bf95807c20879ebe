// Stand-in for UnityEngine.MonoBehaviour (Unity engine): script base class with coroutines and Invoke.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			if (!gameObject.activeInHierarchy) return Engine.StartCoroutine(this, null, methodName);
			object result;
			if (!Engine.TryCall(this, methodName, value, out result))
			{
				Engine.Record("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return result is IEnumerator e ? Engine.StartCoroutine(this, e, methodName) : null;
		}

		public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, methodName, null); }

		public void StopCoroutine(IEnumerator routine) { if (routine != null) Engine.StopCoroutines(this, null, routine); }

		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.stopped = true; }

		public void StopAllCoroutines() { Engine.StopCoroutines(this, null, null); }

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
	}
}
