/// <summary>
/// Three states in declared order: WAITING is 0, EXECUTING 1, DONE 2.
/// </summary>
public enum DownloadState
{
	WAITING,
	EXECUTING,
	DONE
}
