using UnityEngine;

public class OSprite : MonoBehaviour
{
	/// <summary>
	/// Moves the object to the world point under a screen position in pixels, keeping its z.
	/// </summary>
	public void SetPosition2D(Vector2 position)
	{
		Vector3 world = Camera.main.ScreenToWorldPoint(new Vector3(position.x, position.y, 0));
		transform.position = new Vector3(world.x, world.y, transform.position.z);
	}
}
