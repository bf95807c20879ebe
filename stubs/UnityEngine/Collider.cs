// Stand-in for UnityEngine.Collider and UnityEngine.BoxCollider (Unity engine): collision volumes as world axis-aligned boxes.
namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		// Takes part in physics: enabled, on a live active object.
		internal bool live { get { return enabled && !destroyed && gameObject != null && gameObject.activeInHierarchy; } }

		// World axis-aligned box.
		internal abstract void GetBox(out Vector3 min, out Vector3 max);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override void GetBox(out Vector3 min, out Vector3 max)
		{
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1f : 1f, (i & 2) == 0 ? -1f : 1f, (i & 4) == 0 ? -1f : 1f));
				Vector3 p = transform.TransformPoint(corner);
				for (int a = 0; a < 3; a++) { min[a] = Mathf.Min(min[a], p[a]); max[a] = Mathf.Max(max[a], p[a]); }
			}
		}
	}
}
