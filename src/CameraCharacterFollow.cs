using UnityEngine;

public class CameraCharacterFollow : MonoBehaviour
{
	const float defaultWidth = 3.195f;
	const float defaultHeight = 5.68f;
	
	public Character character;		//set in editor as GameManager
	private Transform _transform;
	
	public float offset = 1.0f;		// offset based on character
	
	public float minY = -1.65f;		// Bottom of y-axis
	public float maxY = 26.92f;		// Top of y-axis
	
	private bool m_isOverride = false;
	
	
	// Use this for initialization
	void Start () 
	{
		_transform = transform;
		Reset();
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		// When overridden, the camera stays wherever Reset last put it.
		if(!m_isOverride)
		{
			float posY = (character._transform.position.y + offset);
			// Dont bother stopped til offset is passed
			if(posY < minY)
				posY = minY;
			
			// The lerp factor grows with character speed, so a faster runner is tracked more
			// tightly. At speed 3 the factor is deltaTime, so about 1.7% of the gap closes per
			// frame at 60 fps.
			_transform.position = Vector3.Lerp(_transform.position, new Vector3(_transform.position.x, posY, _transform.position.z), 
			                                   Time.deltaTime * character.speed/3.0f);
		}
	}
	
	/// <summary>
	/// Pass true to snap the camera even after game over and keep it frozen there.
	/// </summary>
	public void Reset(bool isOverride = false) {
		m_isOverride = isOverride;
		
		// Wait to follow if game over + not overridden
		if(!isOverride && GameManager.instance.bGameOver)
			return;
		
		// Set camera P
		float posY = (character._transform.position.y + offset);
			// Dont bother stopped til offset is passed
		if(posY < minY)
			posY = minY;
		// Snaps at once instead of easing, so a revive does not sweep the camera down the track.
		_transform.position = new Vector3(_transform.position.x, posY, _transform.position.z);
	}
}
