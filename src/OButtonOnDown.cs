/// <summary>
/// Button that acts on press: OnDown sends its name to the current scene's OnButtonUp and plays its
/// sound. OnUp does nothing.
/// </summary>
public class OButtonOnDown : OButton
{
	public OButtonOnDown()
	{
	}

	void Start()
	{
		base.Start();
	}
	
	void Update()
	{
		base.Update();
	}

	public override void OnUp ()
	{
	
	}

	public override void OnDown ()
	{
		Singleton<OGameMgr>.Instance.GetCurrentGameScene().OnButtonUp(name);
		if (m_buttonAudio)
		{
			Singleton<OAudioMgr>.Instance.PlaySFX(m_buttonAudio, false);
		}
	}
}
