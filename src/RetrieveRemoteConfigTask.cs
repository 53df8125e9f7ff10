using UnityEngine;

/// <summary>
/// Downloads the config file at OGameConfig.REMOTE_URL. It is done once the text arrived without
/// error and was handed to ORemoteConfigMgr, and fails when the download reports an error.
/// </summary>
public class RetrieveRemoteConfigTask : DownloadTask
{
	private WWW m_www;
	
	public RetrieveRemoteConfigTask()
	{
	}
	
	public override void Execute()
	{
		m_www = new WWW(OGameConfig.REMOTE_URL);
	}
	
	public override bool IsTaskDone()
	{
		if(m_www == null || !m_www.isDone || !string.IsNullOrEmpty(m_www.error))
		{
			return false;
		}
		Singleton<ORemoteConfigMgr>.Instance.SetConfig(m_www.text);
		return true;
	}
	
	public override bool IsTaskFail()
	{
		return m_www != null && m_www.isDone && !string.IsNullOrEmpty(m_www.error);
	}
}
