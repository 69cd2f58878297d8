/*
 * Shows catch scores on up to three coin stacks at x 36, 0 and -36, splitting large scores so that
 * no stack gets more than gunNumber times maxCount. The part of a score above that cap is replayed
 * after 0.1 s through CoinEnter. Scores that arrive while three stacks are active build up in
 * entScore. When a stack finishes, UnUseFishCoinZhu either feeds it the next capped chunk of that
 * backlog or returns it to coinZhuUnUseList.
 */
using PrinoTor.Obnonex.MJ.UI;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

public class CoinZhuGroup : MJUIWidget {

    //设置上限//如果超过+50
    List<CoinZhu> coinZhuList = new List<CoinZhu>(3);
    /// <summary>
    /// Stacks ready for use; ShowCoinZhu takes index 0, so this list must hold an entry whenever
    /// fewer than three stacks are active.
    /// </summary>
    public List<CoinZhu> coinZhuUnUseList;
    
    /// <summary>
    /// Because a CoinZhu draws score / gunNumber coins, this cap keeps each stack at 50 coins or
    /// fewer.
    /// </summary>
    private int maxCount = 50;

    /// <summary>
    /// Sizes the backlog chunks handed out in UnUseFishCoinZhu.
    /// </summary>
    private int lastGunFireNumber;

    //需要延长、显示的大于50的个数
    ulong entScore;

    /// <summary>
    /// Lock object for the Monitor blocks around entScore updates.
    /// </summary>
    private byte[] lockEntScore = new byte[0];

    public void OnStart()
    {
        entScore = 0;
    }

    //0，1，2
    public void ShowCoinZhu(ulong fishScore, int gunNumber)
    {

        //每次运动之后将上一次的过程保存一次下一次的
        lastGunFireNumber = gunNumber;
        //如果小于3
        if (coinZhuList.Count < 3)
        {
            //预处理上限问题
            if (fishScore > ((ulong)gunNumber * (ulong)maxCount))
            {
                Monitor.Enter(lockEntScore);
                // Example: with gunNumber 10 and fishScore 1200, 500 is shown here; the other 700
                // comes back 0.1 s later, fills a second stack with 500, and its last 200 goes to
                // a third stack.
                ulong entScore = fishScore - ((ulong)gunNumber * (ulong)maxCount);
                fishScore = ((ulong)gunNumber * (ulong)maxCount);
                if (entScore > 0)
                {
                    StartCoroutine(CoinEnter(entScore, gunNumber));
                }
                Monitor.Exit(lockEntScore);
            }

            // The active count picks the slot, and each case adds its stack, so successive calls
            // place stacks at x 36, then 0, then -36.
            switch (coinZhuList.Count)
            {
                case 0:
                    var zhu = coinZhuUnUseList[0];

                    coinZhuList.Add(zhu);

                    coinZhuUnUseList.RemoveAt(0);
                    zhu.transform.localPosition = new Vector3(36, 0, 0);
                    zhu.ShowCoinNumber(fishScore, gunNumber);
                    break;
                case 1:
                    var zhu1 = coinZhuUnUseList[0];

                    coinZhuList.Add(zhu1);


                    coinZhuUnUseList.RemoveAt(0);

                 
                    zhu1.transform.localPosition = new Vector3(0, 0, 0);
                    zhu1.ShowCoinNumber(fishScore, gunNumber);
                    break;
                case 2:
                    var zhu2 = coinZhuUnUseList[0];

                    coinZhuList.Add(zhu2);


                    coinZhuUnUseList.RemoveAt(0);

                 
                    zhu2.transform.localPosition =new Vector3(-36, 0, 0);
                    zhu2.ShowCoinNumber(fishScore, gunNumber);
                    break;
                default:
                    break;
            }
            

        }
        else
        {
            // All three stacks are busy, so the score waits in the backlog.
            Monitor.Enter(lockEntScore);
            entScore += fishScore;
            Monitor.Exit(lockEntScore);
        }
    }


    //於现存超过0.1秒将上限 延时依次执行数据
    IEnumerator CoinEnter(ulong score, int gunNumber)
    {
        yield return new WaitForSeconds(0.1f);
        ShowCoinZhu(score, gunNumber);
    }

    public void UnUseFishCoinZhu(CoinZhu zhu)
    {
        if (entScore > 0)
        {
            ulong getNumber = entScore;
            // Hands out at most one capped chunk: a backlog of 700 with lastGunFireNumber 10 gives
            // 500 now and leaves 200.
            if (entScore > ((ulong)lastGunFireNumber * (ulong)maxCount))
            {
                getNumber = (ulong)lastGunFireNumber * (ulong)maxCount;
            }
            Monitor.Enter(lockEntScore);
            entScore -= getNumber;
            Monitor.Exit(lockEntScore);
            // A refilled stack restarts at x -36, so it takes three move steps, to 0, 36 and 72,
            // before its pool step.
            zhu.transform.localPosition = new Vector3(-36, 0, 0);
            zhu.ShowCoinNumber(getNumber, lastGunFireNumber);
        }
        else
        {
            // With no backlog the stack leaves the active list, which frees its slot for the next
            // ShowCoinZhu.
            coinZhuList.Remove(zhu);

            coinZhuUnUseList.Add(zhu);
        }


       
    }

    public void ClearCoinZhu()
    {
        var count = coinZhuList.Count;

        if (count>0)
        {
            for (int i=0;i<count;i++)
            {
                //去除之前显示的数据结果
                coinZhuList[i].ClearCoin();
                
                coinZhuUnUseList.Add(coinZhuList[i]);
            }
        }
        coinZhuList.Clear();
    }
}
