using UnityEngine;

public class OCameraMgr : MonoBehaviour {
	
	public static Camera cameraGUI;
	public static Camera cameraGame;
	public static Camera cameraMain;
	
	/// <summary>
	/// Uses the fixed size from OGameMgr; setOrthographicSize replaces it with a size based on
	/// resolution.
	/// </summary>
	public static void SetupCamera() {
		cameraMain = Camera.main;
		if(cameraMain) {
			cameraMain.orthographicSize = OGameMgr.CAMERA_SIZE;
		}
		
	}
	
	public static void setOrthographicSize() {
		
		string resolutionName = OResolutionHandler.getResolutionName();
		Vector2 resolution = OResolutionHandler.getTargetResolution(resolutionName);
		
		//Camera Dimensions(Width, Height in Unit)				
		float screenHeight;
		if(Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown)
			screenHeight = resolution.y;
		else
			screenHeight = resolution.x;
				
		// Orthographic size is half the visible height in units, e.g. a 1136-pixel height at 100
		// pixels per unit gives 5.68.
		// Needs SetupCamera to have run first, or cameraMain is null.
		cameraMain.orthographicSize = (screenHeight/2)/OGameMgr.PIXELS_TO_UNITS;
		
		
	}

}
