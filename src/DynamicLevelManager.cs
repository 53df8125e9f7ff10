/*
 * Builds the level upward from pooled segment chunks obtained through OObjectMgr. CreateChunks
 * registers the pools, RandomizeLevel fills m_levelInfo with a sequence of chunk ids, and the
 * Spawn methods place chunks from that sequence, each stacked on a running height total. Every
 * spawned chunk is appended to m_deleteQueue, which SpawnNext uses to hide chunks far behind.
 * Awake reads GameManager.instance, so that must already be set.
 */
using UnityEngine;
using System.Collections.Generic;

public class DynamicLevelManager : Singleton<DynamicLevelManager> {
	/// <summary>
	/// Counts every chunk spawned, root chunks included, while m_curChunkIndex advances only
	/// through m_levelInfo; Character stores this count in waypoints.
	/// </summary>
	public int m_curFullChunkIndex;

	private List<string> m_levelInfo;
	private List<string> m_validChunks;
	private List<GameObject> m_deleteQueue;
	private GameObject m_wallRoot;
	private float m_curTotalHeight;
	private int m_curChunkIndex;
	private int m_curLevelCounter;

	void Awake () {
		m_levelInfo = new List<string>();
		m_deleteQueue = new List<GameObject>();
		m_curChunkIndex = 0;
		m_curFullChunkIndex = 0;
		m_curTotalHeight = 0f;

		m_wallRoot = GameManager.instance.wallRoot;

		GameObject generatedRoot = new GameObject();
		generatedRoot.name = "GENERATED_LEVEL";
		generatedRoot.transform.parent = m_wallRoot.transform;
		generatedRoot.transform.localPosition = Vector3.zero;
	}

	public void SpawnRoot(){
		SpawnChunk("R02");
	}

	public void SpawnNext(int count){
		// Hide chunks that are far behind
		for(int i = 0; i < count; i++){
			// Hides entries 15 behind the current sequence index: with m_curChunkIndex 20 and
			// count 2, queue entries 5 and 6 are hidden.
			int oldIndex = m_curChunkIndex - 15 + i;
			if(oldIndex >= 0){
				GameObject oldChunk = m_deleteQueue[oldIndex];
				if(oldChunk.activeSelf)
					oldChunk.SetActive(false);
			}
		}

		for(int i = 0; i < count; i++){
			SpawnNext();
		}
	}

	public void SpawnNext(){
		SpawnChunk(m_levelInfo[m_curChunkIndex]);
		m_curChunkIndex++;
	}

	public void SpawnStart(){
		// Before any sequence chunk is placed, the last spawned chunk is hidden and its height
		// taken back, so the first sequence chunk takes its place.
		if(m_curChunkIndex == 0){
			GameObject lastChunk = m_deleteQueue[m_deleteQueue.Count - 1];
			lastChunk.SetActive(false);
			Segment segment = lastChunk.GetComponent<Segment>();
			m_curTotalHeight -= segment.height;
		}
		SpawnNext();
	}

	public GameObject SpawnChunk(string id){
		GameObject chunk = Singleton<OObjectMgr>.Instance.Spawn3D(id, m_wallRoot.transform.localPosition);
		Segment segment = chunk.GetComponent<Segment>();

		// Position equals the new total: after two 10-unit chunks, a third of height 5 goes to y
		// 25 and the total becomes 25.
		float posY = m_curTotalHeight + segment.height;
		m_curTotalHeight += segment.height;
		chunk.transform.localPosition = new Vector3(0f, posY, 1f);
		segment.endObjects.gameObject.SetActive(false);

		m_deleteQueue.Add(chunk);
		m_curFullChunkIndex++;

		if(segment.m_levelText != null){
			segment.m_levelText.UpdateLabel("LEVEL " + (m_curLevelCounter + 1));
			m_curLevelCounter++;
		}
		return chunk;
	}

	public void CreateChunks(List<string> validChunks, uint count){
		m_validChunks = validChunks;
		foreach(string chunkId in validChunks){
			Singleton<OObjectMgr>.Instance.AddNewObject(chunkId, "Segments/", count, "SGameScene/WallRoot/GENERATED_LEVEL");
		}
		Singleton<OObjectMgr>.Instance.AddNewObject("R01", "Segments/", count, "SGameScene/WallRoot/GENERATED_LEVEL");
		Singleton<OObjectMgr>.Instance.AddNewObject("R02", "Segments/", 3u, "SGameScene/WallRoot/GENERATED_LEVEL");
	}

	public void RandomizeLevel(int level, int count, int checkpoint, bool isReset){
		if(isReset){
			m_curFullChunkIndex = 0;
			m_curChunkIndex = 0;
			m_curTotalHeight = 0f;
			m_deleteQueue.Clear();
			m_curLevelCounter = 0;
		}

		m_levelInfo.Clear();
		int zone = 0;
		for(int i = 0; i < count; i++){
			// Every checkpoint-th entry, from 0, is R01 and opens the next zone: with checkpoint
			// 5, entries 0 and 5 are R01 and entries 1 to 4 use zone 1.
			if(i % checkpoint == 0){
				m_levelInfo.Add("R01");
				zone++;
			}
			else{
				int index = RandomizeZone(zone, m_validChunks.Count);
				m_levelInfo.Add(m_validChunks[index]);
			}
		}
	}

	/// <summary>
	/// Later zones draw from higher fractions of the valid-chunk list: with 20 chunks, zone 2 picks
	/// index 4 to 7.
	/// </summary>
	private int RandomizeZone(int zone, int count){
		switch(zone){
		case 1:
			return Random.Range(0, Mathf.FloorToInt(count * 0.2f));
		case 2:
			return Random.Range(Mathf.FloorToInt(count * 0.2f), Mathf.FloorToInt(count * 0.4f));
		case 3:
			return Random.Range(Mathf.FloorToInt(count * 0.3f), Mathf.FloorToInt(count * 0.5f));
		case 4:
			return Random.Range(Mathf.FloorToInt(count * 0.3f), Mathf.FloorToInt(count * 0.6f));
		case 5:
			return Random.Range(Mathf.FloorToInt(count * 0.5f), Mathf.FloorToInt(count * 0.8f));
		default:
			int rand = Random.Range(0, 3);
			if(rand == 1)
				return 13;
			if(rand == 2)
				return 14;
			return Random.Range(Mathf.FloorToInt(count * 0.7f), count);
		}
	}
}
