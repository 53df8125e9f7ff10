using UnityEngine;

// Container for character level information.
public class Level
{
	public int m_levelNumber;					// Level number.
	public string[] m_levelDesign;				// Level design
	public int m_deaths;						// Level deaths.
	public bool m_levelLocked;					// Level locked.
	public bool m_levelFinished;				// Level finished.
	public bool m_deathsAchieved;				// Death achieved.
	public bool m_starboxAchieved;				// Stars achieved.
	
	/// <summary>
	/// Start and end pieces use this fixed height instead of a Segment.height.
	/// </summary>
	private float startEndChunksHeight = 6.73f;	// Height of starting and ending chunk.
	

	private System.Collections.Generic.List<Segment> m_segmentList; // Level chunk segments.
	private System.Collections.Generic.List<Vector3> m_segmentPositionList; // Level chunk segments position.

	private GameObject wallRoot;				// Root GameObject under which the generated level is created.
	private CheckpointManager checkpointManager; // Checkpoint manager.
	private CameraCharacterFollow gameCam;		// Game camera.
	private Vector3 startPos;					// Starting position of character.
	private GameObject endMarker; 				// Ending waypoint. When character arrives, game is considered won.
	private float m_currentTotalHeight;			// Not used.
	private float m_defaultTotalHeight;			// Total height of the level as generated.
	private int m_currentChunk;					// Not used.
	public Level(int levelNumber, string[] levelDesign) 
	{
		m_levelNumber = levelNumber;
		m_levelDesign = levelDesign;
		m_deaths = 0;
		m_levelFinished = false;
		m_deathsAchieved = false;
		m_starboxAchieved = false;
		m_levelLocked = true;

		m_segmentList = new System.Collections.Generic.List<Segment>();
		m_segmentPositionList = new System.Collections.Generic.List<Vector3>();
	}

	// Returns how many stars are achieved in level.
	public int GetStarRating()
	{
		// One star each for finishing, staying within the death target and collecting every
		// starbox, giving 0 to 3.
		int total = 0;

		if ( m_levelFinished )
			total++;
		
		if ( m_deathsAchieved )
			total++;

		if ( m_starboxAchieved )
			total++;

		return total;
	}

	// This resets the positions of the level segments to their default locations.
	public void ResetChunks()
	{

		// Both lists are filled together in Instantiate, so index i in each refers to the same
		// segment.
		m_currentChunk = 0;
        
		m_currentTotalHeight = m_defaultTotalHeight;
		for ( int i=0; i< m_segmentList.Count; ++i )
		{
			m_segmentList[i].transform.localPosition = m_segmentPositionList[i]; 
		}
	}

	// Not used.
	public void TransferCurrentToFront( )
	{
		
	}

	// Called to create/insert the level into the current gamescene.
	public void Instantiate()
	{
		wallRoot = GameManager.instance.wallRoot;
		checkpointManager = GameManager.instance.checkpointManager;
		gameCam = GameManager.instance.camCharFollow;

		string[] chunkIds = m_levelDesign;
		
		// Each call adds a new GENERATED_LEVEL root and appends to m_segmentList, so a second call
		// doubles the stored segments.
		GameObject bigWallRoot = new GameObject();
		bigWallRoot.name = "GENERATED_LEVEL";
		bigWallRoot.transform.parent = wallRoot.transform;
		bigWallRoot.transform.localPosition = Vector3.zero;
        
		// The checkpoint list is rebuilt from scratch for this level.
		checkpointManager.checkpointList.Clear();
		
		float totalHeight = 0f;
		float chunkHeight = 0f;
		bool isFirst = true;
		
		// Iterate thru each chunk/segment in level design.
		for (int i = 0; i < chunkIds.Length; i++)
		{
			string srcObj = chunkIds[i];
			
			// First letter gives the segment group.
			string widthThickness = srcObj.Substring(0, 1);
			// Each entry needs at least three characters: a group letter followed by a
			// two-character id. Shorter entries throw here, and anything past three characters is
			// trimmed below.
			string id = srcObj.Substring(1, 2);

			string group;
			if ( widthThickness == "W")
				group = "WIDE";
			else if ( widthThickness == "N")
				group = "NARROW";
			else if ( widthThickness == "F")
				group = "FTURN";
			else if ( widthThickness == "I")
				group = "IRREG";
			else
			{
				// Stops building, so chunks after an entry with an unknown letter are never
				// created.
				Debug.LogError("Difficulty letter is wrong!");
				break;
			}

			bool useCheckpoint = false;
			useCheckpoint = true;
			// Trim extension if any
			srcObj = srcObj.Substring(0,3);
			GameObject childWallRef = Resources.Load("Prefabs/Segments/" + group + "/" + srcObj) as GameObject;
			GameObject childWall = UnityEngine.Object.Instantiate(childWallRef) as GameObject;
			
			childWall.name = i + "_" + srcObj;
			childWall.transform.parent = bigWallRoot.transform;
			Segment segment = childWall.GetComponent<Segment>();
			CheckpointMarker cpMarker = childWall.GetComponentInChildren<CheckpointMarker>();	
			
			float chunkPosY;
			
			// Increment total height.
			if (isFirst)				// If first, just add normally.
			{
				// The first chunk is centred at half its height, so its bottom sits at y 0. With
				// height 4 it goes at 2 and the running total becomes 2; a next chunk of height 4
				// goes at 6 and the total becomes 6.
				chunkPosY = (segment.height / 2f);
				
				chunkHeight = chunkPosY;
				
				totalHeight += chunkPosY;
				
				// The first chunk never registers a checkpoint. Its checkpointMarker supplies the
				// start position instead.
				cpMarker.gameObject.SetActive(false);
				
				isFirst = false;
			}
			else
			{
				// If checkpoint, register to list. Else, disable gameobject.
				if (useCheckpoint)
				{
					if ( cpMarker != null )
					{	
						checkpointManager.checkpointList.Add(cpMarker);
					}
				}
				else
				{
					cpMarker.gameObject.SetActive(false);
				}
				
				chunkPosY = totalHeight + (segment.height);
				totalHeight += segment.height;
			}
			
			// Only the last chunk shows its end objects, and its endMarker becomes the win marker.
			if (i < chunkIds.Length - 1)
			{
				segment.endObjects.gameObject.SetActive(false);
			}
			else
			{                        
				segment.endObjects.gameObject.SetActive(true);
				endMarker = segment.endObjects.endMarker;
			}
			
			childWall.transform.localPosition = new Vector3(0, chunkPosY, 1);
			
			if( i == 0 )
				startPos = segment.checkpointMarker.transform.position;
			
			childWall.isStatic = true;
			childWall.layer = 4;

			m_segmentList.Add(segment);
			// The position is recorded after placement, so ResetChunks can restore it.
			m_segmentPositionList.Add(segment.gameObject.transform.localPosition);
		}
		
		// Add the starting and ending object.
		GameObject childWallRefStart = Resources.Load("Prefabs/Segments/StartEnd") as GameObject;
		GameObject childWallStart = UnityEngine.Object.Instantiate(childWallRefStart) as GameObject;
		GameObject childWallEnd = UnityEngine.Object.Instantiate(childWallRefStart) as GameObject;
		childWallStart.transform.parent = bigWallRoot.transform;
		childWallEnd.transform.parent = bigWallRoot.transform;
		
		// The start piece sits half its height below 0, and the end piece sits one full start/end
		// height above totalHeight.
		childWallStart.transform.localPosition = new Vector3(0, -startEndChunksHeight/2f, 0);
		childWallEnd.transform.localPosition = new Vector3(0, totalHeight + startEndChunksHeight, 0);
		
		// Camera top limit: level height plus the first chunk's half height plus the start/end
		// height, minus the view height (2 × orthographicSize).
		gameCam.maxY = totalHeight + chunkHeight - gameCam.camera.orthographicSize*2 + startEndChunksHeight;
        
		m_currentTotalHeight = totalHeight;
		m_defaultTotalHeight = totalHeight;

		// Set positions of start and end marker.
		GameManager.instance.startMarker.transform.position = startPos;
		GameManager.instance.character.transform.position = startPos;
		GameManager.instance.endMarker = endMarker.transform;
	}
}
