using UnityEngine;
using System.Collections.Generic;

public class LevelManager : Singleton<LevelManager> 
{
	public const int COLUMN_COUNT = 0;
	public int m_currentLevel;					// Current level being played.
	
	private List<List<string>> m_levelInfoList;	// List of string containing the level setup. 
	private List<Level> m_levelList;			// List of level containers.
	
	private LevelCreator m_levelCreatorInstance; // Not used.

	private void Awake()
	{
		// Kept across loads: the stage chosen in StageSelectScene is played in GameScene.
		DontDestroyOnLoad(gameObject);
		m_levelList = new List<Level>();
		PreloadLevelData();

		// Level numbers are 1-based: level 1 maps to m_levelList[0].
		m_currentLevel = 1;
	}
	
	private void SaveLevelInfo()
	{
		int i = 0;
		foreach ( Level l in m_levelList )
		{
			string levelInfo = ""
				+ ( (l.m_levelLocked) ? 1 : 0 ) + ","
				+ ( (l.m_levelFinished) ? 1 : 0 ) + ","
				+ ( (l.m_deathsAchieved) ? 1 : 0 ) + ","
				+ ( (l.m_starboxAchieved) ? 1 : 0 ) + ","
				+ ( (l.m_deaths ) );
			Singleton<ODBMgr>.Instance.setString( ODBKeys.LEVEL_INFO + i, levelInfo );
			i++;
		}
	}
	
	public void InstantiateLevel( int number ) 
	{
		m_levelList[number-1].Instantiate();
	}
	
	public Level GetLevel( int number )
	{
		// Takes a 0-based index, unlike InstantiateLevel, GetCurrentLevel and UnlockLevel.
		return m_levelList[number];
	}

	public Level GetCurrentLevel()
	{
		return m_levelList[m_currentLevel-1];
	}

	// Winning the last level unlocks none, but its stars are still saved.
	public void UnlockLevel( int number )
	{
		if ( number <= m_levelList.Count )
			m_levelList[number-1].m_levelLocked = false;
		SaveLevelInfo();
	}
	
	// Next from the last level stays on the last level.
	public void NextLevel()
	{
		if ( m_currentLevel < m_levelList.Count )
			m_currentLevel++;
	}
	
	// Reads back the record SaveLevelInfo stores; without one, level 1 (number 0) starts unlocked.
	private void AddLevel( int levelNumber, string[] levelDesign )
	{
		Level level = new Level ( levelNumber, levelDesign );
		string[] info = Singleton<ODBMgr>.Instance.getString( ODBKeys.LEVEL_INFO + levelNumber, (levelNumber == 0) ? "0,0,0,0,0" : "1,0,0,0,0" ).Split(',');
		level.m_levelLocked = info[0] == "1";
		level.m_levelFinished = info[1] == "1";
		level.m_deathsAchieved = info[2] == "1";
		level.m_starboxAchieved = info[3] == "1";
		level.m_deaths = int.Parse( info[4] );
		m_levelList.Add( level );
	}
	
	// Builds a randomized chunk design for a level.
	// level: level index
	// count: how many chunks there will be.
	// checkpoint: interval of checkpoints
	// validChunks: chunks to be used for randomization.
	public void RandomizeLevel( int level, int count, int checkpoint, List<string> validChunks )
	{
		List <string> newRandomizedChunkDesign = new List<string>();
		
		int zoneCount = 0;
		for ( int i=0; i < count; ++i )
		{
			// Checkpoint
			if ( (i%checkpoint) == 0 )
			{
				newRandomizedChunkDesign.Add("N01");
				zoneCount ++;
				continue;
			}
			
			// Regular
			newRandomizedChunkDesign.Add(validChunks[RandomizeZone( zoneCount, validChunks.Count)]);
			
		}
        GetLevel(level).m_levelDesign = newRandomizedChunkDesign.ToArray();
	}
	
	/// <summary>
	/// Later zones draw from later parts of validChunks, so its order sets difficulty. For 10
	/// chunks, zone 1 picks index 0–1, zone 2 picks 2–3, and zone 5 and up pick 7–9.
	/// </summary>
	private int RandomizeZone( int zone, int count )
	{
		switch ( zone )
		{
		case 1:
			return Random.Range(0, Mathf.FloorToInt(count*0.2f) );
		case 2:
			return Random.Range(Mathf.FloorToInt(count*0.2f), Mathf.FloorToInt(count*0.4f) );
		case 3:
			return Random.Range(Mathf.FloorToInt(count*0.3f), Mathf.FloorToInt(count*0.6f) );
		case 4:
			return Random.Range(Mathf.FloorToInt(count*0.5f), Mathf.FloorToInt(count*0.8f) );
		default:
			return Random.Range(Mathf.FloorToInt(count*0.7f), count );
		}
	}
	
	private void PreloadLevelData()
	{
		m_levelInfoList = new List<List<string>>();
		
		TextAsset textAsset;
		textAsset = Resources.Load("SegmentData/StageDesign") as TextAsset;
		string[] data = CSVReader.SplitCsvLine(textAsset.text);

		List <string> levelinfoTempArray = new List<string>();
		
		int i = 0;
		int count = 0;
		int levelCount = 0;
		
		foreach ( string d in data )
		{
			// An x or X cell ends a level. Cells before the first marker are dropped, and cells
			// after the last marker never become a level.
			if ( d == "x" || d == "X" )
			{
				if ( i > 0 )
				{
					m_levelInfoList.Add ( levelinfoTempArray );
					AddLevel( levelCount, levelinfoTempArray.ToArray() );
					levelCount++;
				}
				
				levelinfoTempArray = new List <string>();
				
				i++;
				count = 0;
				
				continue;
			}

			if ( d == string.Empty || d == " " )
				continue;

			count++;
			
			if ( count <= COLUMN_COUNT )
				continue;
			
			levelinfoTempArray.Add (d);
			
		}
	}
}
