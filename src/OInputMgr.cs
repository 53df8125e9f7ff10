using UnityEngine;
using System.Collections;

public class OInputMgr : Singleton<OInputMgr>
{
	public int m_touchLayerMask = Physics2D.kDefaultRaycastLayers;
	//Check if game is running on platform device			
	public bool IsPlatformMobile()
	{	
		return (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer);
	}
	
	//Get any touch  = will return mouse position if you are in pc
	public Vector2 GetTouch(int index)
	{
		if(IsPlatformMobile())
		{
			if(Input.touchCount > index)
			{
				return Input.GetTouch(index).position;
			}
		}
		else
		{
			if(Input.GetMouseButton(0))
			{
				return Input.mousePosition;
			}
		}
		return Vector2.zero;
		
	}
	
	public Vector2 GetTouch()
	{
		return GetTouch(0);
	}
	
	public Vector3 GetTouch_WorldPoint()
	{
		 return GetTouch_WorldPoint(0);
	}
	
	public Vector3 GetTouch_WorldPoint(int index)
	{
		 Vector2 touchPos = GetTouch(index);
		 return Camera.main.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y,0));
	}
	
	public Vector3 GetTouchDown_WorldPoint()
	{
		 return GetTouchDown_WorldPoint(0);
	}
	
	public Vector3 GetTouchDown_WorldPoint(int index)
	{
		 Vector2 touchPos = GetTouchDown(index);
		 return Camera.main.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y,0));
	}
	
	// Get any touch down
	public Vector2 GetTouchDown()
	{
		return GetTouchDown(0);
	}
	/// <summary>
	/// Returns a position only on the frame a touch or left click begins.
	/// </summary>
	public Vector2 GetTouchDown(int index)
	{
		if(IsPlatformMobile())
		{
			if(Input.touchCount > index)
			{
				if(Input.GetTouch(index).phase == TouchPhase.Began)
				{
					return Input.GetTouch(index).position;
				}
			}
		}
		else
		{
			if(Input.GetMouseButtonDown(0))
			{
				return Input.mousePosition;
			}
		}
		return Vector2.zero;
	}
	
	// Check if given spirte is touch
	// Sprite must have boxcollider2d
	// Mouse position or touch position will be checked
	// Sprite will be checked for any touch on it
	public bool isSpriteTouch(GameObject sprite)
	{
		// With no touches, as on desktop, the mouse position is tested even when no button is
		// held, so hovering counts as a touch. Canceled touches are skipped.
		if(Input.touchCount == 0)
		{
			if(isSpriteHitAtPos(Input.mousePosition, sprite))
			{
				 return true;
			}	
		}
		else // Multi touch
		{
			Touch[] touches = Input.touches;
			foreach(Touch touch in touches)
			{
				if(touch.phase != TouchPhase.Canceled)
				{
					if(isSpriteHitAtPos(touch.position, sprite))
					{
						return true;
					}	
				}
			}
		}
		return false;
	}
	
	
	// Use by isSpriteTouch. Check boxcollider 2d using POS
	private static bool isSpriteHitAtPos(Vector3 pos,  GameObject sprite)
	{
		pos = Camera.main.ScreenToWorldPoint(pos);
					
		
		//Raycast2d test detection
		RaycastHit2D hit = Physics2D.Raycast(pos, Vector2.zero, 1000f, Singleton<OInputMgr>.Instance.m_touchLayerMask);
		if(hit.collider != null)
		{
			if(hit.collider.gameObject == sprite)
			{
				return true;
			}
		}
		return false;
	}
	
	// Check if there is a touch input on the screen. Touchdown, holding and up is all detected
	// Works for both track pad and multitouch
	public bool isTouch()
	{
		if(isOneTouch() || isMultiTouch().Count > 0)
		{
			return true;
		}
		return false;
	}
	
	// Check if there is a touch input on the screen.
	public bool isTouchDown()
	{
		if(isOneTouchDown() || isMultiTouchDown().Count > 0)
		{
			return true;
		}
		return false;
	}
	
	// Check if there is a touch input on the screen. 
	public bool isTouchUp()
	{
		if(isOneTouchUp() || isMultiTouchUp().Count > 0)
		{
			return true;
		}
		return false;
	}
	
	// Use by isTouch(); Single point touch
	private static bool isOneTouch()
	{
		// Stationary touches are not counted, so a finger held still reports no touch, while a
		// held mouse button does.
		if(Input.GetMouseButton(0) ||
			(Input.touches.Length == 1 && (Input.touches[0].phase == TouchPhase.Began || Input.touches[0].phase == TouchPhase.Moved )))
		{
			return true;
		}
		return false;
	}

	// Use by isTouch(); Single point touch
	private static bool isOneTouchDown()
	{
		if(Input.GetMouseButtonDown(0) ||
			(Input.touches.Length == 1 && Input.touches[0].phase == TouchPhase.Began ))
		{
			return true;
		}
		return false;
	}
	
	// Use by isTouch(); Single point touch
	private static bool isOneTouchUp()
	{
		if(Input.GetMouseButtonUp(0) ||
			(Input.touches.Length == 1 && Input.touches[0].phase == TouchPhase.Ended ))
		{
			return true;
		}
		return false;
	}
	
	// Multitouches
	public ArrayList isMultiTouch()
	{
		// Returns boxed Touch values, and an empty list when there are no touches.
		ArrayList multiTouch = new ArrayList();
		foreach(Touch touch in Input.touches)
		{
			if(touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved)
			{
				multiTouch.Add(touch);	
			}
		}
		return multiTouch;
	}

	// Multitouches Down. Returns Touch
	public ArrayList isMultiTouchDown()
	{
		ArrayList multiTouchDown = new ArrayList();
		foreach(Touch touch in Input.touches)
		{
			if(touch.phase == TouchPhase.Began)
			{
				multiTouchDown.Add(touch);
			}
		}
		return multiTouchDown;
	}
	
	// Multitouches Up. Returns Touch
	public ArrayList isMultiTouchUp()
	{
		ArrayList multiTouchUp = new ArrayList();
		foreach(Touch touch in Input.touches)
		{
			if(touch.phase == TouchPhase.Ended)
			{
				multiTouchUp.Add(touch);	
			}
		}
		return multiTouchUp;
	}
	
}
