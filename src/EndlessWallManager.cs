/*
 * Keeps a rolling stack of wall tiles under a freshly created WallRoot: walls sit wallHeight apart
 * and are named by index, and while the game runs Update adds one ahead and destroys the oldest
 * once the camera climbs far enough. The first three walls use prefab index 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EndlessWallManager : MonoBehaviour {

	public Camera GameCamera;

	private List<GameObject> wallList = new List<GameObject>();
	
	public List<GameObject> wallPrefabsList;		//put default wallprefab in index 0
	private int wallCount = 0;
	
	private GameObject wallRoot;
	public float wallHeight = 6.4f;
	
	
	void Awake() {
		DestroyAllWalls();
		
		AddRandomWall();
		AddRandomWall();
		AddRandomWall();
	}
	
	// Update is called once per frame
	void Update () {
		if (!GameManager.instance.bGameOver) {
			// With wallHeight 6.4 and wallCount 3, a wall is added once the camera reaches y 6.4;
			// the next at 12.8.
			if (GameCamera.transform.position.y / wallHeight >= wallCount - 2) {
				AddRandomWall ();
				Destroy (wallList [0]);
				wallList.RemoveAt (0);
			}
		}
	}
	
	private void AddRandomWall() {
		int randIndex = Random.Range(0, wallPrefabsList.Count);
		if (wallCount < 3) {
			randIndex = 0;
		}
		GameObject wall = Instantiate(wallPrefabsList[randIndex]) as GameObject;
		wall.transform.parent = wallRoot.transform;
		// Centres each wall in its slot: wall 0 at 3.2, wall 1 at 9.6.
		wall.transform.localPosition = new Vector3(0, wallHeight*wallCount + (wallHeight/2f), 0);
		wall.transform.name = wallCount.ToString("D2");
		wallList.Add(wall);
		wallCount++;
	}
	
	public void Reset() {
		DestroyAllWalls();
		wallList.Clear();
		wallCount = 0;

		AddRandomWall();
		AddRandomWall();
		AddRandomWall();
	}

	private void DestroyAllWalls() {
		if (wallRoot != null) {
						Destroy (wallRoot);
				}
		wallRoot = new GameObject();
		wallRoot.transform.parent = transform;
		wallRoot.transform.localPosition = Vector3.zero;
		wallRoot.transform.name = "WallRoot";
	}
	
	private IEnumerator FirstWallsRoutine(){
		yield return null;
		AddRandomWall();
		AddRandomWall();
		AddRandomWall();
		
		GameManager.instance.bGameOver = false;
	}
}
