/*
 * Pings an IP address every eight seconds from a coroutine and logs the time or a timeout.
 * Detecte(pingIP) sets the target and starts the loop unless it is already running, and
 * StopDetecte clears the flag so the loop ends after its current wait.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NetworkDetecting : MJBehaviour
{
    private String ip;
    private bool isDetecting;

    override public void Init()
    {
    }
    override public void Clear()
    {
        ip = null;
    }
    public void Detecte()
    {
        Init();
        if (!isDetecting)
        {
            isDetecting = true;
            StartCoroutine(PingDomain());
        }
    }
    /// <summary>
    /// If a loop is already running, only the target changes, and the next ping uses it.
    /// </summary>
    public void Detecte(String pingIP)
    {
        this.ip = pingIP;
        if (!isDetecting)
        {
            isDetecting = true;
            StartCoroutine(PingDomain());
        }
    }

    public void StopDetecte()
    {
        isDetecting = false;
    }
    IEnumerator PingDomain()
    {
        while (isDetecting)
        {
            Ping pingOut = new Ping(ip);
            yield return pingOut;
            // isDone is checked once after the yield; if it is still false, the attempt is logged
            // as timed out.
            if (pingOut.isDone)

            {
                GameDebug.LogWarning("Ping  IP :" + ip + "   Time : " + pingOut.time, "Normal");
            }

            else GameDebug.LogWarning("Ping  IP :" + ip + "   Time   Out! ", "Normal");

            yield return new WaitForSeconds(8);
        }
    }
}
