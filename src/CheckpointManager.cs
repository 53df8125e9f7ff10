using UnityEngine;
using System.Collections.Generic;

public class CheckpointManager : MonoBehaviour
{
	public Vector3 lastPos; 	//Checkpoint's pos
	public int lastDir;
	
	public List<CheckpointMarker> checkpointList;
	
	
	// Use this for initialization
	void Start () 
	{
		// -99 marks the state where no checkpoint has been set. SetCheckpoint must never be given
		// -99 as a real direction.
		lastDir = -99;	//Set to nonexisting position
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public bool HasCheckpoint() {
		return lastDir != -99;		//return true if lastCheckpoint exists
	}
	public void SetCheckpoint(Vector3 pos, int dir) {
		lastPos = pos;
		lastDir = dir;
	}
	
	public void Reset() {
		lastDir = -99;			// Set lastCheckpoint position to unexistance
		
		foreach(CheckpointMarker marker in checkpointList)
			marker.Reset();
	}
}
