/*
 * Snapshot of the run at a checkpoint: position, direction, score, chunk count and character
 * positions. WaypointManager fills in the marker, pursuer and wall fields after construction.
 */
using System.Collections.Generic;
using UnityEngine;

public class Waypoint 
{

	public Vector3 		pos;
	public int 			direction;
	public GameObject 	marker;
	
	public int 			m_score;
	
	public int 			m_chunkCount;
	
	public List<CharPosInfo> charPosList; 
	
	public List<CharPosInfo> pursuerPosList;
	public List<int> 		pursuerCharPosIndexList;

	public int 			wallCount;
	public int 			currentWallIndex;
	

	
	public Waypoint( Vector3 _pos, int _direction, List<CharPosInfo> _charPosList, int score, int chunkCount )
	{
		m_chunkCount = chunkCount;
		m_score = score;
		pos = _pos;
		direction = _direction;
		// Copies the list itself, so later changes to the caller's list do not alter this
		// snapshot.
		charPosList = new List<CharPosInfo>(_charPosList);
		
	}
	
}               // Class Waypoint
