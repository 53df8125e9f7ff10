using UnityEngine;

/// <summary>
/// Counts a brush against a wall once per life. bHit is cleared again by Reset and ResetToCheckpoint.
/// </summary>
public class CharSideCollider : MonoBehaviour {
	public bool bHit;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D collider) {
		// Unlike CharCollider, star boxes here do count as a side hit.
		if (!bHit && collider.tag != "EndTrigger") {
			GameManager.instance.character.AddSideCollision();
			bHit = true;
		}
		
	}
}
