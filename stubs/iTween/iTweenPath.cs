// Stand-in for iTweenPath, iTween's named paths (this project's copy takes an offset). Paths register
// themselves by name when they wake; GetPath gives a path's points moved by the offset.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	static readonly Dictionary<string, iTweenPath> sPaths = new Dictionary<string, iTweenPath>();

	public string pathName = string.Empty;
	public List<Vector3> nodes = new List<Vector3>();

	void OnEnable()
	{
		sPaths[pathName.ToLowerInvariant()] = this;
	}

	public static Vector3[] GetPath(string requestedName, Vector3 offset)
	{
		if (!sPaths.TryGetValue(requestedName.ToLowerInvariant(), out iTweenPath path) || path == null)
		{
			Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
			return null;
		}
		Vector3[] points = path.nodes.ToArray();
		for (int i = 0; i < points.Length; i++) points[i] += offset;
		return points;
	}
}
