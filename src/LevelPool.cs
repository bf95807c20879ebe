using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One level of TrackPool.Levels. Sections[0] starts the level, the last section closes it and
/// the ones between are handed out at random (in order when Defined).
/// </summary>
[System.Serializable]
public class LevelPool {
	public List<PiecePrefab> Sections = new List<PiecePrefab>();
	public bool Defined;
	public bool Tutorial;
	public float TimeLength;
	public bool lastlevel;
	public int jumpbacklevel;
	public Material skyBox;
	public Material background;
	public Color FogColor;
	public Color SunColor;
	public Color AmbienceColor;
	public GameObject water;
}
