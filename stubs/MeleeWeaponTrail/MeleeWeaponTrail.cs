// Stand-in for MeleeWeaponTrail (weapon-trail effect asset): holds whether the trail is emitted and its colours; nothing is drawn.
using UnityEngine;

public class MeleeWeaponTrail : MonoBehaviour
{
	public bool Emit;
	public Color[] _colors;
}
