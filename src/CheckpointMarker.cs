using UnityEngine;

public class CheckpointMarker : MonoBehaviour {
	
	public GameObject markerSprite;
	
	// Use this for initialization
	void Start ()  {
		Reset();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter2D(Collider2D collider) {
		// Only the character's collider counts. Other triggers passing through do nothing.
		if(collider.gameObject.tag == "CharCollider") {
					Singleton<LevelManager>.Instance.GetCurrentLevel().TransferCurrentToFront();
		}
	}

	public void Reset() {
		markerSprite.SetActive(false);
	}
}
