/*
 * Spawns walls from an ordered prefab list as the camera climbs. Start spawns three walls. Update
 * adds the next wall when the camera nears the top wall and prefabs remain. At most three walls
 * exist; the oldest is destroyed. Reset rebuilds three walls from the last waypoint's saved
 * indices, or from zero when there is none.
 */
using UnityEngine;
using System.Collections.Generic;

public class WallManager : MonoBehaviour {

	/// <summary>
	/// Order matters: wall i is always built from prefab i.
	/// </summary>
	public List<GameObject> wallPrefabsList;
	private List<GameObject> wallList = new List<GameObject>();
	public GameObject wallRoot;
	public Camera GameCamera;
	/// <summary>
	/// Spacing between wall centres in world units.
	/// </summary>
	public float wallHeight = 6.4f;
	public float wallScaleFactor = 1.0f;

	/// <summary>
	/// Both counters go up together on each spawn.
	/// </summary>
	private int currentWallIndex = 0;
	private int wallCount = 0;

	// Use this for initialization
	void Start () {
		// Three walls fill indices 0 to 2 at the start.
		SpawnNextWall();
		SpawnNextWall();
		SpawnNextWall();
	}

	// Update is called once per frame
	void Update () {
		if(!GameManager.instance.bGameOver)
		{
			// With wallHeight 6.4 and wallCount 3, a wall spawns once camera y reaches 6.4.
			// Spawning stops after the last prefab.
			if(GameCamera.transform.position.y / wallHeight >= wallCount - 2 
				&& wallCount < wallPrefabsList.Count)
			{
				SpawnNextWall();	
			}
		}
	}
	
	public void Reset()
	{
		// Reset wallCount
		if(GameManager.instance.waypointManager.DoesHaveWaypoints())
		{
			Waypoint waypoint = GameManager.instance.waypointManager.GetLastWaypoint();
			currentWallIndex = waypoint.currentWallIndex;
			wallCount = waypoint.wallCount;
		}
		else
		{
			currentWallIndex = 0;
			wallCount = 0;
		}

		DestroyAllWalls();
		
		SpawnNextWall();
		SpawnNextWall();
		SpawnNextWall();
	}
	
	private void SpawnNextWall()
	{
	
		GameObject wall = Instantiate(wallPrefabsList[currentWallIndex]) as GameObject;
		wall.transform.parent = wallRoot.transform;
		// Wall 0 is centred at y = 3.2 with the default height.
		wall.transform.localPosition = new Vector3(0, currentWallIndex * wallHeight + wallHeight/2, 0);
		wall.transform.localScale *= wallScaleFactor;
		wallList.Add(wall);
		
		// Only the newest three walls are kept.
		if(wallList.Count > 3)
		{
			DeleteLastWall();
		}
		currentWallIndex++;
		wallCount++;
	}
	
	private void DeleteLastWall()
	{
		Destroy(wallList[0]);
		wallList.RemoveAt(0);
	}
	
	private void DestroyAllWalls()
	{
		while(wallList.Count > 0)
		{
			Destroy(wallList[0]);
			wallList.RemoveAt(0);
		}
	}

	public int GetWaypointWallCount()
	{
		// Three is subtracted because Reset spawns three walls. With wallCount 7, a waypoint saves
		// 4, and Reset rebuilds indices 4 to 6, which brings the count back to 7. Results below
		// zero are clamped to 0.
		int result = wallCount - 3;
		if(result < 0)
		{
			result = 0;
		}
		return result;
	}

	public int GetWaypointWallIndex()
	{
		// Matches GetWaypointWallCount so that the rebuilt walls start at the same index.
		int result = currentWallIndex - 3;
		if(result <0)
		{
			result = 0;
		}
		return result;
	}
}
