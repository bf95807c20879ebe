// Stand-in for UnityEngine.CharacterController, CollisionFlags and ControllerColliderHit (Unity engine): a mover that slides
// against solid BoxColliders, its capsule taken as an upright box.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class ControllerColliderHit
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class CharacterController : Collider
	{
		public Vector3 center = Vector3.zero;
		public float height = 2f;
		public float radius = 0.5f;
		public bool isGrounded { get; private set; }

		/// <summary>
		/// A fixed contact margin, where Unity's CharacterController has an adjustable skinWidth
		/// (0.08 by default) that this stub lacks.
		/// </summary>
		const float Skin = 1e-4f;

		internal override void GetBox(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(center), s = transform.lossyScale;
			float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.z));
			float h = Mathf.Max(height * Mathf.Abs(s.y), 2f * r) * 0.5f;
			min = c - new Vector3(r, h, r);
			max = c + new Vector3(r, h, r);
		}

		// Moves along y, then x, then z, each axis stopping at the face of the first solid box in the way.
		public CollisionFlags Move(Vector3 motion)
		{
			if (!live)
			{
				Engine.Record("CharacterController.Move called on inactive controller");
				return CollisionFlags.None;
			}
			Vector3 min, max;
			GetBox(out min, out max);
			var solids = new List<Collider>();
			var boxes = new List<Vector3[]>();
			foreach (Collider c in Physics.LiveColliders())
				if (!c.isTrigger && c is BoxCollider && c.gameObject != gameObject && !Physics.Ignored(this, c))
				{
					Vector3 bmin, bmax;
					c.GetBox(out bmin, out bmax);
					solids.Add(c);
					boxes.Add(new[] { bmin, bmax });
				}
			CollisionFlags flags = CollisionFlags.None;
			var hits = new List<ControllerColliderHit>();
			Vector3 moved = Vector3.zero;
			foreach (int axis in new[] { 1, 0, 2 })
			{
				float d = motion[axis];
				if (d == 0f) continue;
				float allowed = d;
				var gaps = new float[solids.Count];
				for (int i = 0; i < solids.Count; i++)
				{
					gaps[i] = float.NaN;
					Vector3 bmin = boxes[i][0], bmax = boxes[i][1];
					// There is no slope limit or step offset, so any box edge in the way stops
					// motion on that axis; Unity's controller climbs ledges up to stepOffset and
					// slides along slopes within slopeLimit.
					if (!OverlapsAcross(axis, min, max, bmin, bmax)) continue;
					if (d > 0f && bmin[axis] >= max[axis] - Skin) gaps[i] = Mathf.Max(0f, bmin[axis] - max[axis]);
					else if (d < 0f && bmax[axis] <= min[axis] + Skin) gaps[i] = Mathf.Min(0f, bmax[axis] - min[axis]);
					else continue;
					if (Mathf.Abs(gaps[i]) < Mathf.Abs(allowed)) allowed = gaps[i];
				}
				for (int i = 0; i < solids.Count; i++)
				{
					if (float.IsNaN(gaps[i]) || Mathf.Abs(gaps[i] - allowed) > Skin || Mathf.Abs(gaps[i]) > Mathf.Abs(d)) continue;
					hits.Add(new ControllerColliderHit { collider = solids[i] });
					flags |= axis != 1 ? CollisionFlags.Sides : d > 0f ? CollisionFlags.Above : CollisionFlags.Below;
				}
				min[axis] += allowed;
				max[axis] += allowed;
				moved[axis] = allowed;
			}
			transform.position += moved;
			isGrounded = (flags & CollisionFlags.Below) != 0;
			foreach (ControllerColliderHit hit in hits)
				gameObject.SendMessage("OnControllerColliderHit", hit, SendMessageOptions.DontRequireReceiver);
			return flags;
		}

		static bool OverlapsAcross(int axis, Vector3 min, Vector3 max, Vector3 bmin, Vector3 bmax)
		{
			for (int a = 0; a < 3; a++)
				if (a != axis && (bmin[a] >= max[a] - Skin || bmax[a] <= min[a] + Skin)) return false;
			return true;
		}
	}
}
