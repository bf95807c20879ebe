// Stand-in for UnityEngine.Physics (Unity engine): collision-ignore tables, and trigger events between CharacterControllers and
// trigger colliders (run once per fixed step by the Engine).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		static readonly HashSet<long> ignoredLayers = new HashSet<long>();
		static readonly HashSet<(Collider, Collider)> ignoredPairs = new HashSet<(Collider, Collider)>();
		static List<(Collider, Collider)> touching = new List<(Collider, Collider)>();

		static long LayerKey(int a, int b) { return a < b ? ((long)a << 32) | (uint)b : ((long)b << 32) | (uint)a; }

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			if (ignore) ignoredLayers.Add(LayerKey(layer1, layer2)); else ignoredLayers.Remove(LayerKey(layer1, layer2));
		}

		public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return ignoredLayers.Contains(LayerKey(layer1, layer2)); }

		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
		{
			if (ignore) { ignoredPairs.Add((collider1, collider2)); ignoredPairs.Add((collider2, collider1)); }
			else { ignoredPairs.Remove((collider1, collider2)); ignoredPairs.Remove((collider2, collider1)); }
		}

		internal static bool Ignored(Collider a, Collider b)
		{
			return GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer) || ignoredPairs.Contains((a, b));
		}

		internal static List<Collider> LiveColliders()
		{
			var list = new List<Collider>();
			foreach (GameObject go in Engine.AllObjects)
				foreach (Component c in go.components)
					if (c is Collider col && col.live) list.Add(col);
			return list;
		}

		// Enter on the first step a controller's box overlaps a trigger's box, Stay on later steps, Exit when they part; each
		// message goes to both objects. A pair that stops taking part (disabled, inactive, destroyed, ignored) sends no Exit.
		// An ignored pair is forgotten once either collider stops taking part, as the engine does.
		internal static void Step()
		{
			ignoredPairs.RemoveWhere(p => !p.Item1.live || !p.Item2.live);
			List<Collider> live = LiveColliders();
			var now = new List<(Collider, Collider)>();
			foreach (Collider c in live)
			{
				if (!(c is CharacterController)) continue;
				Vector3 cmin, cmax;
				c.GetBox(out cmin, out cmax);
				foreach (Collider t in live)
				{
					if (!t.isTrigger || t.gameObject == c.gameObject || Ignored(c, t)) continue;
					Vector3 tmin, tmax;
					t.GetBox(out tmin, out tmax);
					if (cmin.x < tmax.x && tmin.x < cmax.x && cmin.y < tmax.y && tmin.y < cmax.y && cmin.z < tmax.z && tmin.z < cmax.z)
						now.Add((c, t));
				}
			}
			List<(Collider, Collider)> before = touching;
			touching = now;
			foreach (var pair in before)
				if (!now.Contains(pair) && pair.Item1.live && pair.Item2.live && !Ignored(pair.Item1, pair.Item2))
					Send("OnTriggerExit", pair);
			foreach (var pair in now)
				Send(before.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter", pair);
		}

		static void Send(string message, (Collider controller, Collider trigger) pair)
		{
			pair.trigger.gameObject.SendMessage(message, pair.controller, SendMessageOptions.DontRequireReceiver);
			pair.controller.gameObject.SendMessage(message, pair.trigger, SendMessageOptions.DontRequireReceiver);
		}

		internal static void Reset()
		{
			ignoredLayers.Clear();
			ignoredPairs.Clear();
			touching.Clear();
		}
	}
}
