/*
 * Builds a fixed list of chunk ids, hands it to DynamicLevelManager to create chunks, randomizes
 * the level and spawns the root. The list differs from GameManager's: it includes F01 and leaves
 * out N03 to N05, F08 and F09.
 */
using UnityEngine;

public class LevelCreator : MonoBehaviour {
	void Awakes()
	{
		System.Collections.Generic.List <string> segmentGroup = new System.Collections.Generic.List<string>();
		
		// Initial design stage
		segmentGroup.Add("W03");
		segmentGroup.Add("W04");
		segmentGroup.Add("W05");
		segmentGroup.Add("F05");
		segmentGroup.Add("F02");
		segmentGroup.Add("F01");
		segmentGroup.Add("N02");
		segmentGroup.Add("F04");
		segmentGroup.Add("N10");
		segmentGroup.Add("F03");
		segmentGroup.Add("F06");
		segmentGroup.Add("F07");
		segmentGroup.Add("F10");
		segmentGroup.Add("N07");
		
		Singleton<DynamicLevelManager>.Instance.CreateChunks(segmentGroup, 7);
		Singleton<DynamicLevelManager>.Instance.RandomizeLevel(0, 100, 5, true);
		
		Singleton<DynamicLevelManager>.Instance.SpawnRoot();
		Singleton<DynamicLevelManager>.Instance.SpawnRoot();
	}
}
