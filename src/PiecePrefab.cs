using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A track section from a LevelPool. TrackPool places it by its StartNode on the previous piece's
/// EndNode (EndRightNode for a fork's right branch) and calls Init. The hero runs through
/// PathCurvedFinal and then on to NextPath, or NextPathRight after taking a fork to the right.
/// </summary>
public class PiecePrefab : MonoBehaviour {
	
	public Transform StartNode;
	public Transform EndNode;
	public Transform EndRightNode;
	public Transform NextPath;
	public Transform NextPathRight;
	public TriggerState type;
	public float rotationoffest;
	public List<GameObject> Enemies = new List<GameObject>();
	public List<GameObject> Obstacles = new List<GameObject>();
	public Transform reviveLookAt;
	// The points the hero steers through, in the piece's own space; Init puts them into
	// PathCurvedFinal in world space.
	public List<Vector3> Path = new List<Vector3>();
	public List<Vector3> PathCurvedFinal = new List<Vector3>();

	bool reached;

	/// <summary>
	/// Called by TrackPool right after placing the piece. Besides the path, it re-arms what the
	/// hero took or switched off on an earlier pass: gems, obstacle and enemy triggers, enemies.
	/// </summary>
	public void Init()
	{
		PathCurvedFinal.Clear();
		foreach (Vector3 p in Path)
		{
			PathCurvedFinal.Add(transform.TransformPoint(p));
		}
		reached = false;
		foreach (Collider c in GetComponentsInChildren<Collider>(true))
		{
			if (c.tag == "Gem")
			{
				c.gameObject.SetActive(true);
			}
			if (c.tag == "DeathObstacle" || c.tag == "KillTrigger")
			{
				c.enabled = true;
			}
		}
		foreach (GameObject e in Enemies)
		{
			e.SetActive(true);
			e.GetComponent<Enemy>().Init();
		}
	}

	// TrackPool reuses only inactive pieces, so a piece switches itself off once the hero has
	// been on it or on the piece after it (NextPath, or NextPathRight at a fork) and is now on
	// neither: one passed piece stays up behind the hero. Pieces ahead are left alone; the branch
	// not taken at a fork is hidden by Player_Controller.
	void Update()
	{
		PiecePrefab cur = Player_Controller.instance.current_piece;
		if (cur == null)
		{
			return;
		}
		if (cur == this || cur.transform == NextPath || cur.transform == NextPathRight)
		{
			reached = true;
		}
		else if (reached)
		{
			gameObject.SetActive(false);
		}
	}
}
