// Stand-in for UnityEngine.Material (Unity engine): a named colour, no shader.
namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
	}
}
