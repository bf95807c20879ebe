using UnityEngine;
using System.Collections;

/// <summary>
/// The music, played through the AudioSource on the same object, at the volume the options screen
/// saved (1 until then). SwitchMusic (a new level) fades into the next clip of music; FadeMusic
/// (the run is over) fades back to the first one. Both end at the saved music volume.
/// </summary>
public class AudioMusic : MonoBehaviour
{
	public static AudioMusic instance;

	public AudioClip[] music;
	int track;

	void Awake()
	{
		instance = this;
		GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume", 1f);
	}

	IEnumerator SwitchMusic()
	{
		track = (track + 1) % music.Length;
		return FadeTo(music[track]);
	}

	IEnumerator FadeMusic()
	{
		track = 0;
		return FadeTo(music[0]);
	}

	IEnumerator FadeTo(AudioClip clip)
	{
		AudioSource source = GetComponent<AudioSource>();
		float start = source.volume;
		for (float t = 0f; t < 1f; t += Time.deltaTime)
		{
			source.volume = Mathf.Lerp(start, 0f, t);
			yield return null;
		}
		source.clip = clip;
		// The volume the options screen saved, 1 until then.
		source.volume = PlayerPrefs.GetFloat("MusicVolume", 1f);
		source.Play();
	}
}
