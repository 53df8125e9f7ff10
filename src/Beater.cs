/*
 * Tints the camera's background; Start records the original colour so RevertCameraColor can
 * restore it.
 */
using UnityEngine;

public class Beater : MonoBehaviour {
	public static Beater instance;
	private Color m_baseColor;
	private float m_default = 1f;

	// Use this for initialization
	void Start () {
		instance = this;
		m_baseColor = GetComponent<Camera>().backgroundColor;
	}

	public void RevertCameraColor(){
		GetComponent<Camera>().backgroundColor = m_baseColor;
	}

	public void ChangeCameraColor(Color value){
		GetComponent<Camera>().backgroundColor = value;
	}

	public void ChangeCameraColor(){
		// Integer Range gives 233 to 254 per channel, so each channel lands between about 0.91 and
		// 0.996, a near-white tint.
		Color col = new Color(Random.Range(233,255)/255f, Random.Range(233, 255)/255f, Random.Range(233, 255)/255f, 1);
		GetComponent<Camera>().backgroundColor = col;
	}
}
