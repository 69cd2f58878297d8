// Stand-in for iTween's iTweenPath: a named list of path nodes kept on a GameObject.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();
}
