/*
 * Maps each game event to an inspector-assigned clip and hands it to the OAudioMgr singleton,
 * which does the playback and muting. The static instance is assigned in Start, so other scripts
 * reaching it through AudioManager.instance before then get null. Impact and electrocution sounds
 * pick one clip at random from a list.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioManager : MonoBehaviour {
	
	public static AudioManager instance;

	// SOUND EFFECTS
	public AudioSource audioSource;
	public AudioSource audioSourceBGM;
	public AudioClip stepClip;
	public AudioClip backHomeQuitPauseClip;
	public AudioClip buttonPressClip;
	public AudioClip waypointClip;
	public AudioClip passClip;
	public AudioClip nextLevelClip;

	public AudioClip m_bgmClip;

	public List<AudioClip> impactClipsList;

	public List<AudioClip> electrocuteClipsList;

	// CONFIG
	public bool m_SFXOn;
	public bool m_MusicOn;

	// Use this for initialization
	void Start () {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Keeps the local flag in step with the setting passed to OAudioMgr; music and sound effects
	/// are toggled independently.
	/// </summary>
	public void ToggleMusic(bool isEnabled){
		m_MusicOn = isEnabled;
		Singleton<OAudioMgr>.Instance.SetEnabledBGM(isEnabled);
	}
	public void ToggleSFX(bool isEnabled){
		m_SFXOn = isEnabled;
		Singleton<OAudioMgr>.Instance.SetEnabledSFX(isEnabled);
	}

	// BGM
	public void PlayBGM(){
		Singleton<OAudioMgr>.Instance.PlayBGM(m_bgmClip, true);
	}
	public void StopBGM(){
		Singleton<OAudioMgr>.Instance.Stop(m_bgmClip);
	}

	// SFX
	public void PlayNextLevel(){
		Singleton<OAudioMgr>.Instance.PlaySFX(nextLevelClip, false);
	}
	public void PlayWaypoint(){
		Singleton<OAudioMgr>.Instance.PlaySFX(waypointClip, false);
	}
	public void PlayPass(){
		Singleton<OAudioMgr>.Instance.PlaySFX(passClip, false);
	}
	public void PlayButtonPress(){
		Singleton<OAudioMgr>.Instance.PlaySFX(buttonPressClip, false);
	}
	public void PlayBackHomeQuitPause(){
		Singleton<OAudioMgr>.Instance.PlaySFX(backHomeQuitPauseClip, false);
	}
	public void PlayImpact(){
		// The integer Range excludes its upper bound, so with 4 clips rand is 0 to 3; the list
		// needs at least one clip or the indexing throws.
		int rand = Random.Range(0, impactClipsList.Count);
		Singleton<OAudioMgr>.Instance.PlaySFX(impactClipsList[rand], false);
	}
	public void PlayElectrocute(){
		int rand = Random.Range(0, electrocuteClipsList.Count);
		Singleton<OAudioMgr>.Instance.PlaySFX(electrocuteClipsList[rand], false);
	}
	public void PlayStep(){
		Singleton<OAudioMgr>.Instance.PlaySFX(stepClip, false);
	}
}
