using UnityEngine;

/// <summary>
/// Holds the marker shown at the end of a chunk. DynamicLevelManager hides this on spawn.
/// </summary>
public class EndObjects : MonoBehaviour {
	public GameObject endMarker;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
