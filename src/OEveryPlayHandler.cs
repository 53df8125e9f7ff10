/*
 * Thin singleton that passes start, stop, pause, resume and share requests straight to Everyplay,
 * keeping no state and making no checks.
 */
using UnityEngine;

public class OEveryPlayHandler : Singleton<OEveryPlayHandler>
{
	public void startRecording()
	{
		Everyplay.StartRecording ();
	}
	
	public void stopRecording()
	{
		Everyplay.StopRecording ();
	}

	public void pauseRecording()
	{
		Everyplay.PauseRecording ();
	}
	
	public void resumeRecording()
	{
		Everyplay.ResumeRecording ();
	}
	
	public void shareRecording()
	{
		Everyplay.ShowSharingModal ();	
	}
}
