using UnityEngine;

/// <summary>
/// Main hit box. Any trigger except the end marker and star boxes kills the character.
/// </summary>
public class CharCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D collider) {
		// The m_isDying guard makes only the first hit count, so impact and game over run once per
		// death.
		if(!GameManager.instance.character.m_isDying) {
			if(collider && collider.tag != "EndTrigger" && collider.tag != "Starbox") {
				GameManager.instance.character.m_isDying = true;
				AudioManager.instance.PlayImpact();
				GameManager.instance.GameOverTasks();
			}
		}
	}
}
