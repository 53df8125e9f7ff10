/*
 * When the character's collider enters, raises difficulty, records a waypoint at m_spawnObject's
 * position, re-enables scoring and turns the sprite green; OnEnable sets it gray again each time
 * the object is enabled.
 */
using UnityEngine;

public class EndTrigger : MonoBehaviour {
	public GameObject m_spawnObject;
	public SpriteRenderer m_sprite;
	public Sprite m_greenSprite;
	public Sprite m_graySprite;

	void OnEnable () {
		if(m_sprite)
			m_sprite.sprite = m_graySprite;
	}
	
	void OnTriggerEnter2D(Collider2D collider) {
		if(collider.gameObject.tag == "CharCollider") {
			GameManager.instance.IncreaseDifficulty();
			GameManager.instance.waypointManager.AddWaypoint(GameManager.instance.character.GetWaypointInfo(m_spawnObject.transform.position));
			GameManager.instance.m_noScore = false;
			if(m_sprite)
				m_sprite.sprite = m_greenSprite;
			AudioManager.instance.PlayButtonPress();
		}
	}
}
