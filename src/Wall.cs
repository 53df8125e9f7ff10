using UnityEngine;

/// <summary>
/// Its collision and trigger handlers are empty.
/// </summary>
public class Wall : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D collision)
	{
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
	}
}
