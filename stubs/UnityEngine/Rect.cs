// Stand-in for UnityEngine.Rect (Unity engine): 2D rectangle (camera viewport).
namespace UnityEngine
{
	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public float yMin { get { return y; } }
		public float yMax { get { return y + height; } }
	}
}
