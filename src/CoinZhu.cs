/*
 * Builds one animated stack of coins for a catch and moves it off to the side. ShowCoinNumber
 * recycles any previous coins, sizes the stack from score divided by gunNumber, and starts
 * CreateCoin, which adds one pooled coin per tick and finally shows the score label.
 * CatchFishCionInPoolMove then steps the stack right by 36 until its x passes 36.
 * CatchFishCionInPool then reports the score to Lua and, unless a new ShowCoinNumber arrived
 * during its wait, clears the stack and hands it back to its parent CoinZhuGroup.
 */
using PrinoTor.Obnonex.LKPY;
using PrinoTor.Obnonex.MJ.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinZhu : MJUIWidget
{

    //金币堆小于36个，捕获金币个数//蓄能值 
    private ulong catchNumber;
    //需要的总共的金币堆个数
    private int totalCoin;
    //累计捕获金币个数
    public MJUILabel coinMunberLabel;
    //金币堆集合
    private List<GameObject> coinList = new List<GameObject>();
    //方向
    public bool fowardUp = true;

    public int charid;

    /// <summary>
    /// Set false by ShowCoinNumber and true by CatchFishCionInPool; the pool step clears the stack
    /// only if this is still true after its wait.
    /// </summary>
    private bool hiddenWork = true;

    private float createDuration = 0.05f;

    private float duration = 0.4f;
    /// <summary>
    /// 捕获后增加一个当前 ；
    /// </summary>
	public void ShowCoinNumber(ulong score,int gunNumber)
    {
        IsDispaly = true;

        hiddenWork = false;

        coinMunberLabel.IsDispaly = false;
        if (coinList.Count>0)
        {
            foreach (var item in coinList)
            {
                // Coins are moved under the spawn manager's object before recycling, so they no
                // longer move with this stack.
                item.transform.parent = LYPYGameUISpawnManager.Instance.gameObject.transform;
                LYPYGameUISpawnManager.Instance.OnRecycle(item);
            }
        }
      
        coinList.Clear();
        catchNumber = score;
        // gunNumber must be nonzero or this division throws. Example: score 1000 with gunNumber 10
        // gives 100 coins, and the cap below keeps the count at 200 or fewer.
        totalCoin = (int)(score / ((ulong)gunNumber));
       
            if (totalCoin >200)
            {
                totalCoin = 200;
            }
       

        // Spreads the build over about 0.8 s, at most 0.1 s per coin: 100 coins give 0.008 s,
        // while 3 coins give 0.267 s, clamped to 0.1. With 0 coins the float division yields
        // infinity, which is also clamped to 0.1.
        createDuration = 0.8f / totalCoin;

        if (createDuration > 0.1)
        {
            createDuration = 0.1f;
        }
        StartCoroutine(CreateCoin());
    }


    IEnumerator CreateCoin()
    {
        yield return new WaitForSeconds(this.createDuration);
        // Each run adds at most one coin and restarts itself, so the stack grows one coin per
        // createDuration until totalCoin is reached.
        if (coinList.Count < totalCoin)
        {
            var objZhu = LYPYGameUISpawnManager.OnSpwanCoinZhu();
            coinList.Add(objZhu);
            // Coins sit 5 units apart from the origin: the third coin is at y 10, or at -10 when
            // fowardUp is false.
            float positionY = (coinList.Count-1) * 5;

            if (!fowardUp)
            {
                positionY *= -1;
            }

            objZhu.transform.parent = this.gameObject.transform;
            objZhu.transform.localPosition = new Vector3(0,positionY,0);
            StartCoroutine(CreateCoin());
        }
        else
        {
            // The label goes 3 units past the last coin slot, so with 3 coins it sits at y 18.
            float positionY = coinList.Count * 5+3;

            if (!fowardUp)
            {
                positionY *= -1;
            }

            coinMunberLabel.Text = prinotor.lib.utils.StringHelper.FormatIntegerScore(catchNumber);
            coinMunberLabel.transform.localPosition = new Vector3(0, positionY, 0);
            coinMunberLabel.IsDispaly = true;
            StartCoroutine("CatchFishCionInPoolMove");
        }
    }





    //金币堆往水缸位置移动
    IEnumerator CatchFishCionInPoolMove()
    {
        // The 0.6 s wait outlasts the 0.4 s tween, so each step reads the position the previous
        // tween reached.
        yield return new WaitForSeconds(0.6f);

        if (fowardUp)
        {
            Vector3 newV3 = transform.localPosition + new Vector3(36, 0, 0);

            TweenPosition.Begin(gameObject, duration, newV3).method = UITweener.Method.Linear;

            // A stack placed at x 36 reaches 72 and goes straight to the pool step; one at x 0
            // first moves to 36, which is not above 36, so it takes a second step.
            if (newV3.x > 36)
            {
                StartCoroutine("CatchFishCionInPool");
            }
            else
            {              
                StartCoroutine("CatchFishCionInPoolMove");
            }
        }
        else
        {
            Vector3 newV3 = transform.localPosition + new Vector3(36, 0, 0);
            TweenPosition.Begin(gameObject, duration, newV3).method = UITweener.Method.Linear;
            if (newV3.x > 36)
            {
                StartCoroutine("CatchFishCionInPool");
            }
            else
            {
                StartCoroutine("CatchFishCionInPoolMove");
            }
        }



    }

    /// <summary>
    /// 隐藏碳堆
    /// </summary>

    public void ClearCoin()
    {
        //取消金币堆往水缸位置移动
        StopCoroutine("CatchFishCionInPoolMove");

        //取消金币堆进入水缸
        StopCoroutine("CatchFishCionInPool");

        IsDispaly = false;
        if (coinList.Count > 0)
        {
            for (int i = 0; i < coinList.Count; i++)
            {
                LYPYGameUISpawnManager.Instance.OnRecycle(coinList[i]);
            }
        }
        coinList.Clear();
    }

    //金币堆在水缸置进入
    IEnumerator CatchFishCionInPool()
    {

        // Passes charid and the full caught score, not the coin count, to the Lua handler.
        ioo.gameManager.uluaMgr.CallLuaFunction("Playing_FixCatchTargetScore", new object[] { charid,catchNumber });
        hiddenWork = true;

        yield return new WaitForSeconds(this.duration);
        if (hiddenWork)
        {
            ClearCoin();
            // The parent transform must carry a CoinZhuGroup, which either refills this stack from
            // its backlog or returns it to its unused list.
            var group = transform.parent.GetComponent<CoinZhuGroup>();

            group.UnUseFishCoinZhu(this);
        }

    }
}
