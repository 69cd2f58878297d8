/*
 * Keeps one MusicPlayer per music clip name and one SFXPlayerList per effect name, both created on
 * first play and reused afterwards. Volume changes and stops reach the players through manager
 * events that each player subscribes to when it is created. Players ignore volume broadcasts while
 * the matching off flag is set, which fixes the order of steps in MusicOff and SFXOff. Start
 * publishes the manager through ioo.gameManager.audioMgr, and RemoveNullComp and
 * DestroyByAudioList tear players down again.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;
using PrinoTor.Obnonex.MJ.Audio;


/// <summary>
/// 音效管理器
/// </summary>
public class AudioManager : MonoBehaviour {
	/// <summary>
	/// MusicPlayer.Play and SFXPlayer.Play look clips up here by name and return null when a name
	/// is missing.
	/// </summary>
	public AudioResourceList audioList = null;
	//置音乐开启与否的标志位
	public bool isOffMusic = false;
	//是否开启音效
	public bool isOffSFX = false;

	//事件
	public delegate void MJAction ();
	
	public delegate void MJAction<T> (T obj);
	public event MJAction<float> OnMusicVolumeChange = null;
	public event MJAction<float> OnSoundVolumeChange = null;
	public event MJAction OnStopSound = null;
	public event MJAction OnStopMusic = null;

	//控制音乐开关
	public void MusicOff(bool value){
		// Asking for the state already held does nothing, so repeated calls do not reset volumes.
		if (isOffMusic == value) {
			return;
		}

		// Order matters because players skip broadcasts while isOffMusic is true, so 0 is sent
		// before the flag is set and 1 after it is cleared; a player at 0.6 ends at 0 when
		// switched off and at 1 when switched back on.
		if (value) {
			ChangeMusicVolume(0);
			isOffMusic = value;
		}else{
			isOffMusic = value;
			ChangeMusicVolume(1);
		}

	}
	//控制音效开关
	public void SFXOff(bool value){
		if (isOffSFX == value) {
			return;
		}

		if (value) {
			ChangeSFXVolume(0);
			isOffSFX = value;
		}else{
			isOffSFX = value;
			ChangeSFXVolume(1);
		}

	}

	/// <summary>
	/// 调整音量(control the volume by 0 ~ 1)
	/// </summary>
	/// <param name="val"></param>
	public void ChangeMusicVolume(float val) {

		if (OnMusicVolumeChange != null) {
			OnMusicVolumeChange(val);
		}
	}

	public void ChangeSFXVolume(float val) {

		if (OnSoundVolumeChange != null) {
			OnSoundVolumeChange(val);
		}
	}

	// Use this for initialization
	void Start () {
		ioo.gameManager.audioMgr = this;
	}

	/// <summary>
	/// 停止所有播放的音频
	/// ps:换场景前调用
	/// </summary>
	public void Stop() {
		// Effects stop before music; each source stops but stays registered, so a later play
		// reuses it.
		if (OnStopSound != null) {
			OnStopSound();
		}
		if (OnStopMusic != null) {
			OnStopMusic();
		}
	}

	private Dictionary<string, MusicPlayer> mMusicPlayList;
	
	[NoToLua]
	public Dictionary<string, MusicPlayer> MusicPlayList {
		get {
			if (mMusicPlayList == null) {
				mMusicPlayList = new Dictionary<string, MusicPlayer>();
			}
			return mMusicPlayList;
		}
	}

	/// <summary>
	/// 音乐播放方法
	/// </summary>
	/// <param name="clipName">音效音频资源名称</param>
	/// <param name="volume">声音大小0~1</param>
	/// <param name="loop">是否循环</param>
	public bool PlayMusic(string clipName, float volume, bool loop) {
		// A clip name missing from audioList gives a null player and a false result, with nothing
		// added.
		if (!MusicPlayList.ContainsKey(clipName)) {
			MusicPlayer player = MusicPlayer.Play(this,clipName, volume, loop);
			if (player == null) {
				return false;
			}
			MusicPlayList.Add(clipName, player);
			return true;
		}
		
		// For a reused player the new volume is ignored while music is off, a negative value
		// restores its stored volume, and a player that is already playing is not restarted.
		MusicPlayer plr = MusicPlayList[clipName];
		plr.OnVolumeChange(volume);
		plr.Loop = loop;
		if (!plr.IsPlaying) {
			plr.OnPlay();
		}
		return true;
	}
	
	public void RemoveNullComp(string clipName)
	{
		// The music entry is removed and then cleared, while the effect list for the same name is
		// disposed as a whole.
		if (MusicPlayList.ContainsKey(clipName))
		{
			MusicPlayer mp =  MusicPlayList[clipName];
			MusicPlayList.Remove(clipName);
			mp.Clear();
		}
		
		if (SFXPlayList.ContainsKey(clipName))
		{
			SFXPlayerList sp = SFXPlayList[clipName];
			sp.Dispose();
			SFXPlayList.Remove(clipName);
		}
	}
	
	
	
	private Dictionary<string, SFXPlayerList> mSFXPlayList;
	
	[NoToLua]
	public Dictionary<string, SFXPlayerList> SFXPlayList {
		get {
			if (mSFXPlayList == null) {
				mSFXPlayList = new Dictionary<string, SFXPlayerList>();
			}
			return mSFXPlayList;
		}
	}

	/// <summary>
	/// 播放音效声音的方法
	/// </summary>
	/// <param name="clipName">音效资源路径</param>
	/// <param name="volume">声音大小0~1</param>
	/// <param name="loop">是否重复播放（1 play 和n loop）</param>
	/// <param name="maxPlayingCount">最大播放器个数</param>
	public bool PlaySFX(string clipName, float volume, bool loop, int maxPlayingCount) {
		
		SFXPlayer sfx = null;
		SFXPlayerList sfxList = null;
		// The first call for a name always creates one player, whatever maxPlayingCount is.
		if (!SFXPlayList.ContainsKey(clipName)) {
			sfx = SFXPlayer.Play(this, clipName, volume, loop);
			if (sfx == null) {
				return false;
			}
			sfxList = new SFXPlayerList();
			sfxList.sfxName = clipName;
			sfxList.list = new List<SFXPlayer>();
			sfxList.list.Add(sfx);
			SFXPlayList.Add(clipName, sfxList);
			return true;
		}
		sfxList = SFXPlayList[clipName];
		// GetIdleSFXPlayer recounts playingCount, so the cap check below uses fresh numbers; it
		// returns null once the cap is reached.
		sfx = sfxList.GetIdleSFXPlayer(maxPlayingCount);
		
		if (sfxList.playingCount >= maxPlayingCount) {
			// With a cap of 1, the single busy player is stopped and played again from the start,
			// so the newest request replaces the old one.
			if (maxPlayingCount == 1) {
				sfx = sfxList.list[0];
				if (sfx != null) {
					sfx.OnVolumeChange(volume);
					sfx.Loop = loop;
					sfx.OnStop();
					sfx.OnPlay();
					return true;
				}
			}
			return false;
		}
		
		if (sfx != null) {
			sfx.OnVolumeChange(volume);
			sfx.Loop = loop;
			sfx.OnPlay();
			return true;
		}
		
		// No idle player and still below the cap: with a cap of 3 and two playing, a third is
		// added, and a fourth request while all three play returns false.
		sfx = SFXPlayer.Play(this, clipName, volume, loop);
		if (sfx == null) {
			return false;
		}
		sfxList.list.Add(sfx);
		
		return true;
	}

	/// <summary>
	/// 根据AudioList清理管理器的缓存信息
	/// </summary>
	/// <param name="alist">Audio list.</param>
	[NoToLua]
	public void DestroyByAudioList(AudioResourceList alist)
	{
		if (mMusicPlayList != null)
		{
			// Matching keys are gathered first because removing entries while enumerating Keys
			// would throw InvalidOperationException; the entries disposed are those whose clip
			// alist finds.
			List<string> list = new List<string>();
			foreach (string key in mMusicPlayList.Keys)
			{
				if (alist.GetClipInList(key) != null)
				{
					list.Add(key);
				}
			}
			
			int len = list.Count;
			if (len > 0)
			{
				for (int i = 0; i < len; i++)
				{
					mMusicPlayList[list[i]].Dispose();
					mMusicPlayList.Remove(list[i]);
				}
			}
			
		}
		// Same two-pass removal for the effect lists, each disposing all of its players.
		if (mSFXPlayList != null)
		{
			List<string> list = new List<string>();
			foreach (string key in mSFXPlayList.Keys)
			{
				if (alist.GetClipInList(key) != null)
				{
					list.Add(key);
				}
			}
			
			int len = list.Count;
			if (len > 0)
			{
				for (int i = 0; i < len; i++)
				{
					mSFXPlayList[list[i]].Dispose();
					mSFXPlayList.Remove(list[i]);
				}
			}
			

		}
	}


}
