/*
 * Base for scene controllers: on Awake it registers its spawn list with OObjectMgr under the scene
 * object's name, sets up the camera and registers itself with OGameMgr as the current scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class OGameScene : MonoBehaviour {

	public List<OObjectSpawnInfo> m_listToSpawn;
	
	public ScrollLayer m_scrollLayer;
	// Use this for initialization
	
	public virtual void Awake()
	{
		for(int i = 0; i < m_listToSpawn.Count; i++)
		{
			OObjectMgr.Instance.AddNewObject(m_listToSpawn[i].objectToSpawn, (uint)m_listToSpawn[i].objectCount, gameObject.name);
		}
		OCameraMgr.SetupCamera();
		OGameMgr.Instance.SetCurrentGameScene(this);
	}
	
	public void StartActivityIndicator()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator();
	}
	
	public void StopActivityIndicator()
	{
		Handheld.StopActivityIndicator();
	}
	
	/// <summary>
	/// Empty defaults so subclasses override only the button events they handle.
	/// </summary>
	public virtual void OnButtonUp(GameObject button)
	{ }
	
	public virtual void OnButtonDown(GameObject button)
	{ }
	
    public virtual void OnButtonUp(string buttonName)
    { }

    public virtual void OnButtonDown(string buttonName)
    { }
}
