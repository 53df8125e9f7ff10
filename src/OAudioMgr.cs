using UnityEngine;

/// <summary>
/// Plays music on one AudioSource of its object and sounds on another. With music off, PlayBGM only
/// remembers the clip, which starts again when music is switched back on; with sound off, PlaySFX
/// plays nothing.
/// </summary>
public class OAudioMgr : Singleton<OAudioMgr>
{
	private bool m_isBGMOn = true;
	private bool m_isSFXOn = true;
	private AudioSource m_bgmSource;
	private AudioSource m_sfxSource;
	private AudioClip m_bgmClip;
	private bool m_isBGMLoop;
	
	public void PlayBGM(AudioClip clip, bool isLoop)
	{
		m_bgmClip = clip;
		m_isBGMLoop = isLoop;
		if(m_isBGMOn)
		{
			Play(GetSource(ref m_bgmSource), clip, isLoop);
		}
	}
	
	public void PlaySFX(AudioClip clip, bool isLoop)
	{
		if(m_isSFXOn)
		{
			Play(GetSource(ref m_sfxSource), clip, isLoop);
		}
	}
	
	public void Stop(AudioClip clip)
	{
		if(clip == m_bgmClip)
		{
			m_bgmClip = null;
		}
		if(m_bgmSource != null && m_bgmSource.clip == clip)
		{
			m_bgmSource.Stop();
		}
		if(m_sfxSource != null && m_sfxSource.clip == clip)
		{
			m_sfxSource.Stop();
		}
	}
	
	public void SetEnabledBGM(bool isEnabled)
	{
		m_isBGMOn = isEnabled;
		if(!isEnabled && m_bgmSource != null)
		{
			m_bgmSource.Stop();
		}
		else if(isEnabled && m_bgmClip != null)
		{
			Play(GetSource(ref m_bgmSource), m_bgmClip, m_isBGMLoop);
		}
	}
	
	public void SetEnabledSFX(bool isEnabled)
	{
		m_isSFXOn = isEnabled;
		if(!isEnabled && m_sfxSource != null)
		{
			m_sfxSource.Stop();
		}
	}
	
	private AudioSource GetSource(ref AudioSource source)
	{
		if(source == null)
		{
			source = gameObject.AddComponent<AudioSource>();
		}
		return source;
	}
	
	private void Play(AudioSource source, AudioClip clip, bool isLoop)
	{
		source.clip = clip;
		source.loop = isLoop;
		source.Play();
	}
}
