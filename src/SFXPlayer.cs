/*
 * Same design as MusicPlayer, for effects: the static Play resolves the clip from the manager's
 * audioList, adds the component and its own AudioSource to the manager's GameObject, starts it and
 * subscribes to the sound volume and stop events. Dispose unsubscribes and destroys both. Several
 * SFXPlayer instances can exist for one clip name, grouped by SFXPlayerList, which lets finished
 * ones be reused.
 */
using UnityEngine;
using LuaInterface;

/// <summary>
/// 音效源
/// </summary>
public class SFXPlayer : MonoBehaviour {
    public AudioManager mgr;
    public float volume;

    private AudioSource mSource;

    public bool Loop {
        set {
            Source.loop = value;
        }
    }

    private AudioSource Source {
        get {
            if (mSource == null) {
                // Each player gets its own AudioSource on the shared GameObject.
                mSource = gameObject.AddComponent<AudioSource>();
                //生成音源时就将音源标记为不直接播放
                mSource.playOnAwake = false;
            }
            return mSource;
        }
    }

    /// <summary>
    /// 调整音效音量(to Lua)
    /// </summary>
    /// <param name="soundVolume"></param>
    public void OnVolumeChange(float soundVolume) {
        //如果音效未关闭
        if (mgr.isOffSFX == false) {
            //如果音量不为负数
            if (soundVolume >= 0) {
                // The broadcast is dropped while isOffSFX is set; for example, 0.3 applies and
                // stores 0.3, and a negative value reapplies the stored level.
                Source.volume = soundVolume;
                volume = soundVolume;
            }
            //否则(-1 开启音效)
            else {
                OnSound();
            }
        }
    }

    /// <summary>
    /// 开启音效(to Lua)
    /// </summary>
    public void OnSound() {
        Source.volume = volume;
    }

    /// <summary>
    /// 判断音源中是否有音乐在播放(to Lua)
    /// </summary>
    public bool IsPlaying {
        get {
            return Source.isPlaying;
        }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="mgr">音乐管理器</param>
    /// <param name="clip">音效音频资源</param>
    /// <param name="volume">声音大小0~1</param>
    /// <param name="loop">是否重复播放</param>
    private static SFXPlayer Play(AudioManager mgr, AudioClip clip, float volume, bool loop) {
        SFXPlayer sfx = mgr.gameObject.AddComponent<SFXPlayer>();
        sfx.mgr = mgr;
        sfx.Source.clip = clip;
        sfx.Source.loop = loop;
        //如果不开启背景音效，将音量置0
        if (mgr.isOffSFX) {
            // The source starts silent, but volume keeps the requested level for OnSound.
            sfx.Source.volume = 0;
        }
        else {
            sfx.Source.volume = volume;
        }
        sfx.volume = volume;
        mgr.OnSoundVolumeChange += sfx.OnVolumeChange;
        mgr.OnStopSound += sfx.OnStop;
        // Playback starts at once, so a newly created player counts as playing in the next
        // GetIdleSFXPlayer scan.
        sfx.Source.Play();
        return sfx;
    }

    public void OnPlay() {
        Source.Play();
    }

    public void OnStop() {
        // Public, unlike MusicPlayer's, so AudioManager.PlaySFX can stop and restart a player when
        // the cap is 1.
        Source.Stop();
    }

    /// <summary>
    /// 根据AudioList清理管理器的缓存
    /// </summary>
    public void Dispose()
    {
        mgr.OnSoundVolumeChange -= OnVolumeChange;
        mgr.OnStopSound -= OnStop;
        // The clip reference is dropped before the source and the component are destroyed.
        Source.clip = null;
        Destroy(Source);
        Destroy(this);
    }

    public static SFXPlayer Play(AudioManager mgr, string clipName, float volume, bool loop) {
        AudioClip aClip = mgr.audioList.GetClipInList(clipName);
        if (aClip != null) {
            // An unknown name gives null, which PlaySFX turns into false.
            return Play(mgr, aClip, volume, loop);
        }
        
        return null;
    }
}
