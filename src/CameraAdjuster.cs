/*
 * Sets the main camera's orthographic size once at start so the visible world width is twice
 * defaultWidth, whatever the aspect ratio.
 */
using UnityEngine;

public class CameraAdjuster : MonoBehaviour
{
	const float defaultWidth = 3.195f;
								
	const float defaultHeight = 5.68f;
	
	void Start ()
	{ 
		float scaleToDefault = (float)Screen.height / (float)Screen.width;		//iPhone5: 1024/568 = 1.79
		float orthoSize = defaultWidth * scaleToDefault;
		Camera.main.orthographicSize = orthoSize;
	}
	
	
	void Update ()
	{
	}
}
