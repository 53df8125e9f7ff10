using UnityEngine;

/// <summary>
/// Its trigger handler is empty, so entering this trigger does nothing.
/// </summary>
public class TurnMarker : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter2D(Collider2D collider)
	{
	}
}
