/*
 * Animates one dropped coin flying to a target point and, once it lands, asks Lua for the score
 * display chosen at initialisation, then recycles the coin. One of the two Init methods must run
 * first. MoveToCoinEndPosition then plays the coin's clip, waits 0.6 s and starts an iTween move
 * whose completion calls AnimationEnd.
 */
using System.Collections;
using UnityEngine;

public class NewCoinController : MonoBehaviour
{
    public Animation coinAnimation;
    /// <summary>
    /// Set by either Init method and cleared by AnimationEnd, so the Lua call happens at most once
    /// per initialisation.
    /// </summary>
    private bool mainCoin;
    private ulong fishscore;
    private int gunfire;
    private int charid;
    private bool isShowZhu;
    private bool isShowChest;
    /// <summary>
    /// 初始化数据
    /// </summary>
    public void InitNewCoinControllerData(ulong fishscore, int gunfire, int charid,bool isShow)
    {
        this.fishscore = fishscore;
        this.gunfire = gunfire;
        this.charid = charid;
        mainCoin = true;
        this.isShowZhu = isShow;
        this.isShowChest = false;
    }

    //宝箱金币数据
    public void InitChestCoinData(ulong fishscore, int gunfire, int charid)
    {
        this.fishscore = fishscore;
        this.gunfire = gunfire;
        this.charid = charid;
        mainCoin = true;
        this.isShowZhu = false;
        this.isShowChest = true;   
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
        if (dealy > 24)
        {
            // Travel time grows 0.3 s per delay step up to 24 and 0.1 s per step beyond that:
            // delay 10 gives 4 s, and delay 30 gives 1 + 7.2 + 0.6 = 8.8 s.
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
            // A gunfire of 0 skips both Lua calls, but the coin is still recycled.
            if (gunfire != 0)
            {
                //掉落物动画是否显示普通渔场蓄能动画
                if (isShowZhu)
                {
                    ioo.gameManager.uluaMgr.CallLuaFunction("Playing_ShowCatchTargetCoinZhu", new object[] { charid, fishscore, gunfire });
                }
                else if (isShowChest)
                {
                    ioo.gameManager.uluaMgr.CallLuaFunction("Playing_ShowCatchChestCoin", new object[] { charid, fishscore, gunfire });
                }
            }
            mainCoin = false;
        }
        PrinoTor.Obnonex.LKPY.LYPYGameSpawnManager.Instance.OnRecycle(gameObject);
    }
}
