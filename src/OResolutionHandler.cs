using UnityEngine;

/// <summary>
/// Screen edges and centre in world units, through the main camera.
/// </summary>
public class OResolutionHandler
{
	public static float L()
	{
		return ToWorld(0, 0).x;
	}
	
	public static float R()
	{
		return ToWorld(Screen.width, 0).x;
	}
	
	public static float B()
	{
		return ToWorld(0, 0).y;
	}
	
	public static Vector2 C()
	{
		return ToWorld(Screen.width / 2f, Screen.height / 2f);
	}
	
	/// <summary>
	/// The screen's pixel size as "WIDTHxHEIGHT", e.g. "640x1136".
	/// </summary>
	public static string getResolutionName()
	{
		return Screen.width + "x" + Screen.height;
	}
	
	public static Vector2 getTargetResolution(string resolutionName)
	{
		string[] size = resolutionName.Split('x');
		return new Vector2(int.Parse(size[0]), int.Parse(size[1]));
	}
	
	private static Vector3 ToWorld(float x, float y)
	{
		return Camera.main.ScreenToWorldPoint(new Vector3(x, y, 0));
	}
}
