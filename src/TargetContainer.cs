/*
 * Component on each target. Init3DModeTarget stores the target's identity. Update keeps a bullet
 * collider over the target's screen position at bullet depth. OnShowPresent spawns present objects
 * that fly to a given screen point.
 */
using UnityEngine;
using DG.Tweening;
using System;
using PrinoTor.Obnonex.LKPY;


public class TargetContainer : MonoBehaviour 
{
	
	public int targetKind = 0;
	public int targetID = 0;           
	
	public GameObject gameTarget = null;
	public bool targetActive = false;
	public GameObject bulletCollider = null;
	
	
	private int myChairId;
	public Animation ani;
	

	void Update () 
	{
		// Runs only on even frames, which halves the projection work. The collider can therefore
		// trail the target by one frame.
		if(Time.frameCount % 2 == 0)
		{
			Vector3 orginVec = Playing3D.mainCamera.WorldToScreenPoint(transform.position);
			// Sets the screen-space z to the gap between bulletDepth and the camera's local y.
			// Unprojecting then places the point on the bullet plane.
			orginVec.z = Math.Abs(Playing3D.bulletDepth - Playing3D.mainCamera.transform.localPosition.y);
			Vector3 targetPos = Playing3D.mainCamera.ScreenToWorldPoint(orginVec);
			
			bulletCollider.transform.position = targetPos;
		}
	}
	
	

	
	
	/// <summary>
	/// 3D 新手版中的鱼的初始化
	/// </summary>
	/// <param name="id">ID.</param>
	/// <param name="kind">Kind.</param>
	/// <param name="jiao">Jiao.</param>
	/// <param name="myChairId">My chair id.</param>
	public void Init3DModeTarget(int id, int kind, float jiao, int myChairId)
	{
		targetActive = true;
		targetID = id;
		targetKind = kind;
		this.myChairId = myChairId;
	}

	
	public void OnShowPresent(ulong score,Vector3 position,int catchCharid, int gunNumber)
	{
        
		// position is a screen point. It gets the same depth rule as Update, so the coin
		// destination lands on the bullet plane.
		position.z = Math.Abs(Playing3D.bulletDepth - Playing3D.mainCamera.transform.localPosition.y);

		Vector3 targetPos = Playing3D.mainCamera.ScreenToWorldPoint(position);
	
		GameObject Present = LYPYGameSpawnManager.OnSpwanPresent();	
		PresentController PresentC = Present.GetComponent<PresentController>();
        // The first present starts 5 units back along z and receives the score data. The extra
        // presents below receive only a position and a move call.
        Present.transform.position = transform.position - new Vector3(0, 0, 5);

		PresentC.InitControllerData(score, gunNumber, catchCharid);
		PresentC.MoveToCoinEndPosition(targetPos, 0);

        ioo.gameManager.audioMgr.PlayMusic("Fish_Coin", 0.4F, false);

        // Extra coins = score / gunNumber / 2 in integer division, capped at 3. Score 40 with
        // gunNumber 5 gives 4, capped to 3. A gunNumber of 0 throws.
        int count = (int)(score / (ulong)gunNumber / 2);
        if (count > 3)
        {
            count = 3;
        }
        for (int i = 0; i < count; i++)
        {
            Present = LYPYGameSpawnManager.OnSpwanPresent();
            // Extra presents are spaced 5 units apart along z, starting at the target itself. Each
            // passes i + 1 as the second argument, after the first present's 0.
            Present.transform.position = transform.position + new Vector3(0, 0, 5 * i);
            PresentC = Present.GetComponent<PresentController>();
            PresentC.MoveToCoinEndPosition(targetPos, i + 1);
        }
	}
	
	public void ChangeAnimationSpeed(string name ,float speed)
	{
		// An unknown state name gives null, so setting speed then throws NullReferenceException.
		ani[name].speed = speed;
	}
	
}
