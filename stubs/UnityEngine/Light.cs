// Stand-in for UnityEngine.Light (Unity engine): light settings only.
namespace UnityEngine
{
	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1f;
	}
}
