/*
 * Flies a dropped present to a target point: after a 0.6 s pause, an iTween move takes 1 s plus
 * 0.3 s per delay step up to 24, then 0.1 s per further step. On arrival AnimationEnd reports
 * charid, fishscore and gunfire to Lua once per InitControllerData call, skipping the report when
 * gunfire is 0, and recycles the object in every case.
 */
using System.Collections;
using UnityEngine;

public class PresentController : MonoBehaviour
{
    public Animation coinAnimation;
    private bool mainCoin;
    private ulong fishscore;
    private int gunfire;
    private int charid;
    private bool isShow;
    /// <summary>
    /// 初始化数据
    /// </summary>
    public void InitControllerData(ulong fishscore, int gunfire, int charid)
    {
        this.fishscore = fishscore;
        this.gunfire = gunfire;
        this.charid = charid;
        mainCoin = true;
    }
    /// <summary>
    /// 要移动到水缸的位置
    /// </summary>
    /// <param name="endPosition"></param>
    public void MoveToCoinEndPosition(Vector3 endPosition, int dealy = 0)
    {
        this.coinAnimation["Take 001"].speed = 1.6f;
        this.coinAnimation.Play("Take 001");
        StartCoroutine(CoinMoveAnimation(endPosition, dealy));
    }
    IEnumerator CoinMoveAnimation(Vector3 endPosition, int dealy = 0)
    {
        yield return new WaitForSeconds(0.6f);
        // Example: delay 5 gives 2.5 s, delay 24 gives 8.2 s and delay 26 gives 8.4 s.
        if (dealy > 24)
        {
            iTween.MoveTo(gameObject, iTween.Hash(
                 "position", endPosition,
                 "easeType", iTween.EaseType.easeInOutCubic,
               "time", 1f + (0.3 * 24) + ((dealy - 24) * 0.1f),
             "oncomplete", "AnimationEnd"));
        }
        else
        {
            iTween.MoveTo(gameObject, iTween.Hash(
                 "position", endPosition,
                 "easeType", iTween.EaseType.easeInOutCubic,
              "time", 1f + (0.3 * dealy),
            "oncomplete", "AnimationEnd"));
        }
    }

    //动画结束
    void AnimationEnd()
    {
        if (mainCoin)
        {
            if (gunfire != 0)
            {
                ioo.gameManager.uluaMgr.CallLuaFunction("Playing_ShowCatchPresent", new object[] { charid, fishscore, gunfire });
            }
            mainCoin = false;
        }
        PrinoTor.Obnonex.LKPY.LYPYGameSpawnManager.Instance.OnRecycle(gameObject);
    }
}
