/*
 * Moves target along the nodes of an iTweenPath with a DOTween Catmull-Rom path tween, timed and
 * eased by config. A GUI button fetches a bullet from the spawn pool, and FixedUpdate then keeps
 * that bullet turned toward target.
 */
using UnityEngine;
using DG.Tweening;
using PrinoTor.Obnonex.LKPY;


public class PathTest : MonoBehaviour 
{
	public iTweenPath path;
	public Transform target;
	public PathConfig config;
    private GameObject bullet;

	// Use this for initialization
	void Start () 
	{
		Move();
	}

	void Move()
	{
		// Snaps target to the first node so the tween starts at the beginning of the path.
		target.localPosition = path.nodes[0];
		target.localScale = Vector3.one * 1f;

        target.DOLocalPath(path.nodes.ToArray(), config.duration, PathType.CatmullRom, PathMode.Ignore, 10, null).SetLookAt(-1f, null, null).SetEase(config.easeType);
	}
    void OnGUI()
    {
        if (GUI.Button(new Rect(100, 100, 100, 30), "Upclick"))
        {
            bullet=LYPYGameSpawnManager.Instance.Fetch("BulletContainer");
        }
    }

    void FixedUpdate()
    {
        if (bullet != null)
        {
            bullet.transform.LookAt(target);
        }
    }
}
