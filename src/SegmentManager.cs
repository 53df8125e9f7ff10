/*
 * Builds a vertical track from pooled segments as the camera climbs. Start places the initial
 * segment in slot 0 and pools one inactive copy of each prefab. Update deploys a random pooled
 * segment into the next slot once the camera nears the top. At most five segments stay deployed;
 * the oldest is hidden and returned to the pool. Reset returns every deployed segment and starts
 * over with the initial segment.
 */
using UnityEngine;
using System.Collections.Generic;

public class SegmentManager : MonoBehaviour {

	/// <summary>
	/// World height of one slot; the slot position and the deploy threshold both use it.
	/// </summary>
	public float segmentHeight;
	public List<GameObject> segmentPrefabList;
	public GameObject initialSegmentPrefab;

	public GameObject segmentRoot;

	public Camera GameCamera;
	
	private GameObject initialSegment;
	/// <summary>
	/// Number of slots filled so far; it also sets the position of the next segment.
	/// </summary>
	private int segmentCount;
	
	/// <summary>
	/// Each GameObject is in exactly one of these lists: deployed ones ordered oldest first, or
	/// pooled inactive ones.
	/// </summary>
	private List<GameObject> deployedSegmentList = new List<GameObject>();
	private List<GameObject> segmentPool = new List<GameObject>();
	
	public List<Vector3> rotationList = new List<Vector3>();
	
	// Use this for initialization
	void Start () {
		InstantiateSegments();
	}
	
	// Update is called once per frame
	void Update () {
		if(!GameManager.instance.bGameOver)
		{
			// With segmentHeight 10 and segmentCount 5, a new segment deploys once the camera y
			// reaches 20, three slots ahead.
			if(GameCamera.transform.position.y / segmentHeight >= segmentCount - 3)
			{
				DeployNewSegment();	
			}
		}
	}
	
	private void InstantiateSegments()
	{	
		// The initial segment goes into the pool only when it is hidden; until then it is only in
		// the deployed list.
		initialSegment = Instantiate(initialSegmentPrefab) as GameObject;
		initialSegment.name = "0";
		DeploySegment(initialSegment, Vector3.zero);
		
		int iNameCounter = 1;
		foreach(GameObject segPrefab in segmentPrefabList)
		{
			GameObject instantiatedChunk = Instantiate(segPrefab) as GameObject;
			// Names are the prefab's list position plus one; 0 is the initial segment.
			instantiatedChunk.name = (iNameCounter).ToString();
			iNameCounter++;
			instantiatedChunk.SetActive(false);
			segmentPool.Add(instantiatedChunk);
		}
	}
	
	private void DeployNewSegment()
	{
		// Picks any pooled segment; the Random.Range int overload excludes Count.
		int chunkIndex = Random.Range(0, segmentPool.Count);
		
		int rotationIndex = 0;
		
		GameObject segmentChunk = segmentPool[chunkIndex];
		// The segment leaves the pool before deployment, so one object never occupies two slots.
		segmentPool.Remove(segmentChunk);
		DeploySegment(segmentChunk, rotationList[rotationIndex]);
	}
	
	private void DeploySegment(GameObject segment, Vector3 _rotation)
	{
		segment.transform.parent = segmentRoot.transform;
		// Centres the segment in its slot: with height 10 and segmentCount 2, y = 25.
		segment.transform.localPosition = new Vector3(0, segmentCount * segmentHeight + segmentHeight / 2f, 0);
		segment.transform.localRotation = Quaternion.Euler(_rotation);
		segment.SetActive(true);
		deployedSegmentList.Add(segment);
		
		segmentCount++;
		
		// A sixth deployed segment pushes the oldest back into the pool.
		if(deployedSegmentList.Count > 5)
		{
			HideLastSegment();
		}
	}
	
	/// <summary>
	/// Hides the oldest deployed segment and returns it to the pool.
	/// </summary>
	private void HideLastSegment()
	{
		GameObject oldChunk = deployedSegmentList[0];
		oldChunk.SetActive(false);
		deployedSegmentList.RemoveAt(0);
		segmentPool.Add(oldChunk);
	}
	
	public void Reset()
	{
		// The count is captured before the loop because RemoveAt(0) shrinks the list each pass.
		for(int i = deployedSegmentList.Count, j = 0; j < i; j++)
		{
			GameObject oldChunk = deployedSegmentList[0];
			oldChunk.SetActive(false);
			deployedSegmentList.RemoveAt(0);
			segmentPool.Add(oldChunk);
		}
		
		segmentCount = 0;
		
		// The initial segment is taken out of the pool here, so a later random pick cannot choose
		// it.
		segmentPool.Remove(initialSegment);
		DeploySegment(initialSegment, Vector3.zero);

	}
}
