using UnityEngine;

public class WaypointMarker : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void DestroyMarker()
	{
		// Destroys the whole marker object, not just this component.
		Destroy(gameObject);
	}
}
