using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs at most one task per frame, always the head of the queue; recurring tasks wait in the
/// backlog until their next execute time passes.
/// </summary>
public class ODownloadMgr : Singleton <ODownloadMgr> {
	
	//DownloadState ORDER
	//WAITING -> EXECUTING -> DONE
	//## DONE -> WAITING UNTIL TODAY'S DATE IS AFTER THE NEXT EXECUTE DATE
	public const int MAX_FAILED_ATTEMPTS = 3;
	
	private System.DateTime m_currentDate;
	
	//TASK QUEUE
	private List <DownloadTask> m_taskList = new List <DownloadTask> ();
	
	//TASK BACKLOG QUEUE
	private List <DownloadTask> m_backlogTaskList = new List <DownloadTask> ();
	
	public void QueueTask(DownloadTask task){
		m_taskList.Add (task);
		task.m_curState = DownloadState.WAITING;
		task.m_requests = 0;
		task.m_interval = -1;
	}
	
	public void QueueTask(DownloadTask task, int interval){
		m_taskList.Add (task);
		task.m_curState = DownloadState.WAITING;
		task.m_requests = 0;
		task.m_interval = interval;
	}
	
	//########################
	// UPDATE THE TASK QUEUE
	//############
	private void UpdateTaskQueue(){
		//1. UPDATE THE TASK DOWNLOAD STATE UNTIL
		//COMPLETE
		if(m_taskList.Count <= 0){
			return;
		}
		
		//GRAB THE FIRST TASK, AND UPDATE ITS DOWNLOAD PROGRESS
		//TASK CAN CONSIST OF MANY TASKS GROUP BY TYPE
		//MODEL , TEXTURES, SOUNDS ETC
		DownloadTask task = m_taskList [0];
		switch(task.m_curState){
		
		case DownloadState.WAITING:
			task.Execute ();
			task.m_curState = DownloadState.EXECUTING;
			task.m_requests ++;
			
			//## FAILSAFE INCASE THIS TASK IS FAILING ALOT
			if(task.m_requests > MAX_FAILED_ATTEMPTS){
				task.m_curState = DownloadState.DONE;
				Singleton <OLogMgr> .Instance.logError (" ODownloadMgr : Failed Executing Task");
			}
			break;
			
		case DownloadState.EXECUTING:
			if(task.IsTaskDone ()){
				task.m_curState = DownloadState.DONE;
			}
			else if(task.IsTaskFail ()){
				// A failed task waits to be executed again, until the failsafe above stops it.
				task.m_curState = DownloadState.WAITING;
			}
			break;
			
		case DownloadState.DONE:
			
			//## IF COMPLETED, REMOVE THIS FROM THE QUEUE
			//## IF INTERVAL EXIST PUT BACK IN THE ORDER
			//######################################################				
			if(task.m_interval == -1){
				m_taskList.RemoveAt (0);
				break;
			}
			task.m_nextExecute = System.DateTime.UtcNow;
			// The interval is in minutes: a task finishing at 10:00 UTC with interval 30 becomes
			// due after 10:30 UTC.
			task.m_nextExecute =  task.m_nextExecute.AddMinutes(task.m_interval);
			m_backlogTaskList.Add(task);
			m_taskList.RemoveAt (0);
			break;
		}
	}
	
	//############################
	// UPDATE THE BACKLOG QUEUE
	//############
	private void UpdateBacklogQueue(){
		if(m_backlogTaskList.Count <= 0){
			return;
		}
		
		foreach(DownloadTask task in m_backlogTaskList){
			
			// A positive result means the current UTC time is strictly later than m_nextExecute.
			//NEXTEXECUTE IS EARLIER THAN TODAY'S DATE
			if(System.DateTime.Compare(System.DateTime.UtcNow, task.m_nextExecute) > 0){
				task.m_curState = DownloadState.WAITING;
				task.m_requests = 0;
				m_taskList.Add (task);
				// The method returns right after removing the task, because changing the list
				// inside foreach would break the enumeration; at most one task moves per frame.
				m_backlogTaskList.Remove (task);
				return;
			}
		}
	}
	
	void Update () {
		//UPDATE TASK THAT IS WAITING/EXECUTING/COMPLETED
		UpdateTaskQueue();
		
		//UPDATE TASK THAT WAS COMPLETED ALREADY , INTERVAL EXIST FOR UPDATE
		UpdateBacklogQueue();
	}
	
	
	void Start () {
		// Kept across scene loads, so the queue and its refresh go on in every scene.
		DontDestroyOnLoad(gameObject);
		OnAppOpen();
	}
	
	public void OnAppOpen () {
		// The remote config fetch runs once on start, then again about every 30 minutes.
		QueueTask(new RetrieveRemoteConfigTask(), 30);
	}

	
	public void OnResultScene () {
		
	}
	
	public void OnFBLogin () {
	}
		
	public void OnApplicationPause (bool isPause) {
		
	}

}
