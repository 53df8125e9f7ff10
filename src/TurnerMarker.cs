using UnityEngine;

public class TurnerMarker : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// hide collider
		if(!GameManager.instance.character.m_debugTurnerOn)
			gameObject.collider2D.enabled = false;
		else
			gameObject.collider2D.enabled = true;
	}
}
