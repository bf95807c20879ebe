// Stand-in for UnityEngine.Renderer, MeshRenderer and ParticleRenderer (Unity engine): visibility and materials, nothing drawn.
namespace UnityEngine
{
	public abstract class Renderer : Component
	{
		public bool enabled = true;
		Material[] mats = { new Material() };

		public Material material
		{
			get { return mats.Length > 0 ? mats[0] : null; }
			set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; }
		}

		// A copy of the array, as in Unity: edits count only once assigned back.
		public Material[] materials
		{
			get { return (Material[])mats.Clone(); }
			set { mats = (Material[])value.Clone(); }
		}
	}

	public class MeshRenderer : Renderer { }

	public class ParticleRenderer : Renderer { }
}
