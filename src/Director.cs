/*
 * Game-wide singleton that, on Awake, sets the intro state, registers the pooled projectile prefab
 * and loads the saved top score and background. SaveProgress writes the same two values back under
 * the same keys. The reward score and multiplier start at zero for each run.
 */
using UnityEngine;

public class Director : Singleton<Director>
{
	public int playerTopScore;
	public int inGameRewardScore;
	public int inGameRewardMultiplier;
	
	private int playerBackground;
	
	private GameState eGameState;
	
	public void Awake()
	{
		eGameState = GameState.INTRO;
		InstantiateObjects();
		InstantiateScenes();
		
		// These keys must match the keys in SaveProgress, or saved values are not read back.
		playerTopScore = Singleton<OSaveManager>.Instance.GetValue("Player Top Score");
		playerBackground = Singleton<OSaveManager>.Instance.GetValue("Player Background");

		inGameRewardScore = 0;
		inGameRewardMultiplier = 0;
	}

	//-------------------------------------------------------------------------------
	public void SaveProgress()
	{
		// Stores only the top score and background; reward score and multiplier are not saved.
		Singleton<OSaveManager>.Instance.SetValue("Player Top Score", playerTopScore);
		Singleton<OSaveManager>.Instance.SetValue("Player Background", playerBackground);
	}
	
	//-------------------------------------------------------------------------------
	private void InstantiateObjects()
	{
		OObjectMgr mgr = Singleton<OObjectMgr>.Instance;
		// Registers the prefab name, the count 20 and the parent path with the object manager.
		mgr.AddNewObject("OJ_Prefab_Projectile", 20, "Scenes/OJGameScene/Foreground");
	}
	
	//-------------------------------------------------------------------------------
	private void InstantiateScenes()
	{
	}
} 			// Class Director : Singleton<Director>
