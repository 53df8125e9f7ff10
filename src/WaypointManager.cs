/*
 * Stores up to maxWaypoints checkpoints and a marker object for each. AddWaypoint takes a delay
 * and later captures the character's state. It may shift the point back from a wall close ahead,
 * then records the pursuer and wall state. Each stored waypoint decrements GameManager's
 * m_waypointsLeft, and each removal gives it back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WaypointManager : MonoBehaviour {
	
	public GameObject waypointMarkerRoot;
	public GameObject waypointMarkerPrefab;
	/// <summary>
	/// Cap on stored waypoints; AddWaypoint ignores requests at the cap.
	/// </summary>
	public int maxWaypoints = 5;
	
	
	private List<Waypoint> waypointList = new List<Waypoint>();
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public string GetWaypointCountString()
	{
		// With 5 allowed and 2 stored this returns "3".
		return (maxWaypoints - waypointList.Count) + "";
	}
	
	public void Reset()
	{
		// Gives back one waypoint for each stored one before clearing them.
		GameManager.instance.m_waypointsLeft += waypointList.Count;
		waypointList.Clear();
		
		// Destroy is deferred until the end of the frame, so iterating the children while
		// destroying them is fine.
		foreach(Transform t in waypointMarkerRoot.transform)
		{
			Destroy(t.gameObject);
		}
	}
	
	public bool DoesHaveWaypoints()
	{
		if(waypointList.Count>0)
			return true;
		return false;
	}
	
	private IEnumerator AddWaypointRoutine(float delay)
	{
		yield return new WaitForSeconds(delay);
		// The character state is read after the delay, not when AddWaypoint was called.
		AddWaypoint(GameManager.instance.character.GetWaypointInfo());
	}
	
	public void AddWaypoint( float delay )
	{
		StartCoroutine( AddWaypointRoutine(delay));
	}
	
	public void AddWaypoint(Waypoint waypoint)
	{
		if(	GameManager.instance.bGameOver)
		{
			return;
		}
		// The game-over check and this cap are tested before any marker or counter changes.
		if(waypointList.Count >= maxWaypoints)
		{
			// too many waypoints
			return;
		}
		
		
		// Casts up to 100 units along the character's velocity, against the Walls layer only.
		RaycastHit2D hit =  Physics2D.Raycast(waypoint.pos, GameManager.instance.character.rigidbody2D.velocity, 100, 1 << LayerMask.NameToLayer("Walls") );
		if( hit.collider != null && Vector2.Distance( waypoint.pos, hit.point ) < 0.75f ) // set the 0.75 to waypoint diameter
		{
			// Pulls the point back by a vector of length 0.75; with direction 1 it moves by
			// (-0.6495, -0.375).
			waypoint.pos -= new Vector3( 0.866f * GameManager.instance.character.GetDirection() * 0.75f, 0.375f, 0.0f );
		}
		
		
		// add Waypoint Marker
		GameObject waypointMarker = Instantiate(waypointMarkerPrefab, waypoint.pos, Quaternion.Euler(0, 0, 0)) as GameObject;
		waypointMarker.transform.parent = waypointMarkerRoot.transform;
		waypoint.marker = waypointMarker;
		waypoint.marker.transform.position = waypoint.pos;
		waypoint.marker.SetActive(true);
		
		
		// Pursuer and wall fields stay at defaults when these managers are null.
		if(GameManager.instance.pursuerManager != null)
		{
			waypoint.pursuerCharPosIndexList = GameManager.instance.pursuerManager.GetCharPosIndices();
			waypoint.pursuerPosList = GameManager.instance.pursuerManager.GetCharPosAll();
		}
		if(GameManager.instance.wallManager != null)
		{
			// These values are already three walls behind, ready for WallManager.Reset.
			waypoint.wallCount = GameManager.instance.wallManager.GetWaypointWallCount();
			waypoint.currentWallIndex = GameManager.instance.wallManager.GetWaypointWallIndex();
		}
		
		// add way point to list
		waypointList.Add(waypoint);
		// Decremented only when a waypoint is actually stored.
		GameManager.instance.m_waypointsLeft --;
			
	}
	
	public Waypoint GetLastWaypoint()
	{
		// Throws on an empty list; callers check DoesHaveWaypoints first.
		return waypointList[waypointList.Count - 1];
	}
	
	public void DeleteLastWaypoint()
	{
		if(waypointList.Count > 0)
		{
			Waypoint delWp = waypointList[waypointList.Count - 1];
		
			// The marker is only hidden; it stays under the root until Reset destroys it.
			delWp.marker.gameObject.SetActive(false);
			waypointList.Remove(delWp);
			GameManager.instance.m_waypointsLeft ++;
		}
	}
}
