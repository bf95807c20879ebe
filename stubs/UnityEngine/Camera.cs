// Stand-in for UnityEngine.Camera (Unity engine): view settings only; nothing is rendered.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float depth;
		public float farClipPlane = 1000f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public bool useOcclusionCulling = true;

		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.AllObjects)
					if (go.tag == "MainCamera" && go.activeInHierarchy)
						foreach (Component c in go.components)
							if (c is Camera cam && cam.enabled) return cam;
				return null;
			}
		}
	}
}
