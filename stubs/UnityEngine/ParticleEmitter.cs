// Stand-in for UnityEngine.ParticleEmitter (Unity engine, legacy particles): only the emit switch.
namespace UnityEngine
{
	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}
}
