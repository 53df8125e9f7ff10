using UnityEngine;

public class StarboxMarker : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameManager.instance.AddStarboxObject(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Any collider counts. The marker deactivates itself, so it is not counted again while
	/// inactive.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider)
	{
		Debug.Log(" Marker Add");
		GameManager.instance.AddStarbox();
		gameObject.SetActive(false);
	}
}
