/// <summary>
/// A job run by ODownloadMgr, which sets the state, interval (minutes, -1 for once), next execute
/// time and request count. A plain task has nothing to do, so it is done at once.
/// </summary>
public class DownloadTask
{
	public DownloadState m_curState;
	public int m_interval;
	public System.DateTime m_nextExecute;
	public int m_requests;
	
	public virtual void Execute()
	{
	}
	
	public virtual bool IsTaskDone()
	{
		return true;
	}
	
	public virtual bool IsTaskFail()
	{
		return false;
	}
}
