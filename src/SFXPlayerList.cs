/*
 * Groups the SFXPlayer instances for one effect name so that AudioManager.PlaySFX can reuse a
 * finished player or refuse a new one once maxPlayingCount players are busy.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;
public class SFXPlayerList {
    public string sfxName;

    public List<SFXPlayer> list;

    /// <summary>
    /// Recomputed on each GetIdleSFXPlayer call; a null or empty list returns early and keeps the
    /// old value.
    /// </summary>
    public int playingCount;

    public SFXPlayer GetIdleSFXPlayer(int maxPlayingCount) {
        if (list == null) {
            return null;
        }
        
        int len = list.Count;
        if (len <= 0) {
            return null;
        }
        
        SFXPlayer sfx = null;
        SFXPlayer idle = null;
        playingCount = 0;
        // The whole list is scanned and the last idle player wins, so [playing, idle, idle] with a
        // cap of 2 counts 1 and returns the third.
        for (int i = 0; i < len; i++) {
            sfx = list[i];
            if (!sfx.IsPlaying) {
                idle = sfx;
            }
            else {
                playingCount++;
            }
        }
        
        if (playingCount >= maxPlayingCount) {
            return null;
        }
        return idle;
    }

    public void Dispose()
    {
        if (list == null) {
            return;
        }
        
        int len = list.Count;
        if (len <= 0) {
            return;
        }
        
        SFXPlayer sfx = null;
        for (int i = 0; i < len; i++) {
            sfx = list[i];
            sfx.Dispose();
        }
        // After this, GetIdleSFXPlayer returns null for this list.
        list = null;
    }
}
