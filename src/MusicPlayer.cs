/*
 * Wraps one AudioSource for one music clip, created through the static Play, which looks the clip
 * up in the manager's audioList and adds the component to the manager's GameObject. On creation
 * the player subscribes to the manager's music volume and stop events. Clear and Dispose remove
 * those subscriptions before destroying the source and the component, so the events stop reaching
 * a player once it is torn down.
 */
using UnityEngine;
using LuaInterface;

/// <summary>
/// 音乐源
/// </summary>
public class MusicPlayer : MonoBehaviour {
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
                // Every player adds its own AudioSource to the same GameObject, so mSource is what
                // ties a player to its source.
                mSource = gameObject.AddComponent<AudioSource>();
                //生成音源时就将音源标记为不直接播放
                mSource.playOnAwake = false;
            }
            return mSource;
        }
    }

    /// <summary>
    /// 置音乐的音量(to Lua)
    /// </summary>
    /// <param name="musicVolume"></param>
    public void OnVolumeChange(float musicVolume) {
        //如果音乐未关闭
        if (mgr.isOffMusic == false) {
            //如果音量不为负数
            if (musicVolume >= 0) {
                // Example: 0.5 stores and applies 0.5, and a later -1 reapplies that 0.5 without
                // changing it.
                Source.volume = musicVolume;
                volume = musicVolume;
            }
            //否则(=-1 开启音乐)
            else {
                OnMusic();
            }
        }
    }

    /// <summary>
    /// 开启音乐(to Lua)
    /// </summary>
    public void OnMusic() {
        // volume holds the last non-negative level set through OnVolumeChange or Play.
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
	/// <param name="mgr">管理器</param>
	/// <param name="clip">音乐资源</param>
	/// <param name="volume">声音大小0~1</param>
	/// <param name="loop">是否重复播放</param>
    private static MusicPlayer Play(AudioManager mgr, AudioClip clip, float volume, bool loop) {
        MusicPlayer plr = mgr.gameObject.AddComponent<MusicPlayer>();
        plr.mgr = mgr;
        plr.Source.clip = clip;
        plr.Source.loop = loop;
        //如果不开启背景音乐，将音量置0
        if (mgr.isOffMusic) {
            // The source starts silent while music is off, but volume still records the requested
            // level for OnMusic.
            plr.Source.volume = 0;
        }
        else {
            plr.Source.volume = volume;
        }
        plr.volume = volume;
        // These subscriptions are what Clear and Dispose remove.
        mgr.OnMusicVolumeChange += plr.OnVolumeChange;
        mgr.OnStopMusic += plr.OnStop;
        // Playback starts at once, even when the source is silent.
        plr.Source.Play();
        return plr;
    }

    /// <summary>
    /// 回收处理
    /// </summary>
    public void Clear() {
        mgr.OnMusicVolumeChange -= OnVolumeChange;
        mgr.OnStopMusic -= OnStop;
        Destroy(Source);
        Destroy(this);
    }

    public void OnPlay() {
        Source.Play();
    }

    private void OnStop() {
        Source.Stop();
    }


    /// <summary>
    /// 根据AudioList清理管理器的缓存(Dispose是由音频列表对象去调用)
    /// </summary>
    public void Dispose()
    {
        mgr.OnMusicVolumeChange -= OnVolumeChange;
        mgr.OnStopMusic -= OnStop;
        // Differs from Clear only by dropping the clip reference before the source is destroyed.
        Source.clip = null;
        Destroy(Source);
        Destroy(this);
    }

    public static MusicPlayer Play(AudioManager mgr, string clipName, float volume, bool loop) {
        AudioClip aClip = mgr.audioList.GetClipInList(clipName);
        if (aClip != null) {
            // Returns null when the name is not in audioList, which callers treat as failure.
            return Play(mgr, aClip, volume, loop);
        }

        return null;
    }
}
