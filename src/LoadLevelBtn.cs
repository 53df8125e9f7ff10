/*
 * Starts an asynchronous load of the scene named in levelName whenever LoadLevel is called.
 */
using UnityEngine;

public class LoadLevelBtn : MonoBehaviour 
{
	public string levelName;
	
	void Start () {
	
	}
	
	void Update () {
	
	}

	public void LoadLevel()
	{
		Application.LoadLevelAsync(levelName);
	}
}
