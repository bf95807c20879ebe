// Stand-in for iTweenPath (iTween's path component): a named list of nodes that GetPath hands out by name.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName;
	public List<Vector3> nodes = new List<Vector3>();

	static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

	void OnEnable() { paths[pathName] = this; }

	void OnDisable()
	{
		iTweenPath path;
		if (paths.TryGetValue(pathName, out path) && path == this) paths.Remove(pathName);
	}

	public static Vector3[] GetPath(string requestedName)
	{
		iTweenPath path;
		return paths.TryGetValue(requestedName, out path) && path != null ? path.nodes.ToArray() : null;
	}
}
