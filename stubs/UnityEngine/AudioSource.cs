// Stand-in for UnityEngine.AudioSource and AudioClip (Unity engine): no sound; records what would be heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public AudioClip clip;

		// Names of the clips played (Play and PlayOneShot), oldest first.
		public readonly List<string> played = new List<string>();

		public void Play() { if (clip != null) played.Add(clip.name); }

		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip == null) { Engine.Record("PlayOneShot was called with a null AudioClip."); return; }
			played.Add(clip.name);
		}
	}
}
