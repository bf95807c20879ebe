using UnityEngine;

/// <summary>
/// Nimus's effect objects.
/// </summary>
public class Nimus_Particles : MonoBehaviour
{
	public GameObject[] particles;

	public void DisableAllParticles()
	{
		foreach (GameObject p in particles)
		{
			p.SetActive(false);
		}
	}
}
