/*
 * Persists across scene loads, enables the other managers on Awake and tracks navigation: a stack
 * of scene names, the popups registered by the current scene, and a stack of popup names for
 * returning to earlier popups. Scenes load by name through Application.LoadLevel, and every scene
 * change clears the popup list and stack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OGameMgr : Singleton<OGameMgr>
{
	public bool m_isHighRes;
	
	Stack<string> m_sceneStack = new Stack<string>();
	Stack<string> m_popupStack = new Stack<string>();
	
	OGameScene m_currentGameScene;
	OPopupScene m_currentPopupScene;
	List<OPopupScene> m_popupList;
	
	/// <summary>
	/// Copied from OGameConfig once, when the class is initialized.
	/// </summary>
	public static float CAMERA_SIZE = OGameConfig.CAMERA_SIZE;
	public static int PIXELS_TO_UNITS = OGameConfig.PIXELS_TO_UNITS;
	
	// Use this for initialization
	public void Awake () 
	{
		DontDestroyOnLoad(gameObject);
		InstantiateManagers();
		OCameraMgr.SetupCamera();
		
		m_currentPopupScene = null;
		m_popupList = new List<OPopupScene>(); 
	}
	
	void InstantiateManagers()
	{
		LevelManager.Instance.enabled = true;
		ODBMgr.Instance.enabled = true;
		OObjectMgr.Instance.enabled = true;
		OInputMgr.Instance.enabled = true;
		OSaveManager.Instance.enabled = true;
		OResourceMgr.Instance.enabled = true;
		OAudioMgr.Instance.enabled = true;
		OLogMgr.Instance.enabled = true;
		OAdMgr.Instance.enabled = true;
		ODownloadMgr.Instance.enabled = true;
		OTapJoyHandler.Instance.enabled = true;
		
		OInMobiHandler.Instance.InitMgr();
		OGAHandler.Instance.InitMgr();
		OVungleHandler.Instance.InitMgr();
	}
	
	public void AddPopup(OPopupScene popup)
	{
		if(m_popupList.Contains(popup))
		{
			return;
		}
		m_popupList.Add(popup);
	}
	
	public void SetCurrentGameScene(OGameScene gamescene)
	{
		// Only the first scene seeds the stack; later scenes are recorded by PushScene before they
		// load.
		if(m_sceneStack.Count < 1)
		{
			m_sceneStack.Push(gamescene.name);
		}
		m_currentGameScene = gamescene;
	}
	
	public OGameScene GetCurrentGameScene()
	{
		// A visible popup is reported as the current scene in place of the scene beneath it,
		// returned as an OGameScene.
		if(m_currentPopupScene)
		{
			return m_currentPopupScene; 
		}
		return m_currentGameScene;
	}
	
	public void ShowPopup(string sceneName, bool isHidePrevious = true)
	{
		//Hide all popups
		if(isHidePrevious)
		{
		foreach(OPopupScene popup in m_popupList)
		{	
			popup.gameObject.SetActive(false);
		}
		}
	
		// If several registered popups share the name, each is activated and the last one becomes
		// current.
		foreach(OPopupScene popup in m_popupList)
		{	
			//Show only popup specified
			if(popup.gameObject.name == sceneName)
			{
				m_currentPopupScene = popup;
				
				if(!m_currentPopupScene.gameObject.activeSelf)
				{
					m_currentPopupScene.gameObject.SetActive(true);
				}
				
				// A popup shown again drops the ones stacked above it, as PushScene does with scenes.
				while(m_popupStack.Contains(sceneName) && m_popupStack.Peek() != sceneName)
				{
					m_popupStack.Pop();
				}
				if(!m_popupStack.Contains(sceneName))
				{
					m_popupStack.Push(sceneName);
				}
			}
		}
	}
	
	public void HidePopup()
	{
		if(m_currentPopupScene)
		{
			m_currentPopupScene.gameObject.SetActive(false);
			m_currentPopupScene = null;
			if(m_popupStack.Count > 0)
			{
				// Example: popup stack A, B with B on top; hiding B pops it, and ShowPopup(A)
				// reactivates A while hiding all others.
				m_popupStack.Pop();
				if(m_popupStack.Count > 0)
				{
					ShowPopup(m_popupStack.Peek());
				}
			}
		}
	}
	
	public void PushScene(string sceneName)
	{
		//Do not add to stack if scene exist. Pop to closest scene 
		if(m_sceneStack.Contains(sceneName))
		{
			// Example: stack Menu, Level, Shop and PushScene("Menu") pops Shop and Level so Menu
			// is on top again.
			while(m_sceneStack.Peek() != sceneName)
			{
				m_sceneStack.Pop();
			}
		}
		else
		{
			m_sceneStack.Push(sceneName);
		}
		
		Application.LoadLevel(sceneName);
		
		// Registered popups and the popup stack belong to the old scene. The new scene's popups
		// register again through AddPopup.
		m_popupList.Clear();
		m_popupStack.Clear();
	}
	
	public void PopScene()
	{
		// With fewer than two entries there is no earlier scene to return to, so the root scene is
		// never popped.
		if(m_sceneStack.Count < 2)
		{
			return;
		}
		m_sceneStack.Pop();
		m_popupList.Clear();
		m_popupStack.Clear();
		Application.LoadLevel(m_sceneStack.Peek());
	}
	
	public bool IsPopupVisible()
	{
		if(m_currentPopupScene)
		{
			return true;
		}
		return false;
	}
	
	public bool IsInternetAvailable()
	{
		return true;
	}
	
}
