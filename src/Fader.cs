using UnityEngine;

/// <summary>
/// Fades a white sprite out from the given alpha.
/// </summary>
public class Fader : MonoBehaviour {
	private float m_alpha = 0;

	// Use this for initialization
	void Start () {
	
	}

	public void Fade(float value){
		GetComponent<SpriteRenderer>().color = new Color(1,1,1,value);
		m_alpha = value;
	}
	
	// Update is called once per frame
	void Update () {
		// A negative value stops the fade and leaves the alpha where it last was.
		if(m_alpha < 0)
			return;

		GetComponent<SpriteRenderer>().color = new Color(1,1,1,m_alpha);
		// This is a per-frame step, not scaled by time. From 1 it reaches 0 in about 40 frames.
		m_alpha -= .025f;
	}
}
