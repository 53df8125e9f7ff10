using UnityEngine;

public class ScrollingUV : MonoBehaviour {
	
	float xOffset = 0.0F;
	public float speed = 1.5f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	 	xOffset += Time.deltaTime * speed;
		
		// Past 1 the offset wraps to 0, with a small jump equal to the overshoot.
		if(xOffset > 1.0f)
			xOffset = 0.0F;
		
		Vector2 offset = new Vector2(xOffset, 0);
		renderer.material.mainTextureOffset = offset;
	}
}
