using UnityEngine;

/// <summary>
/// Plays the named Animator state each time the object becomes active.
/// </summary>
public class AnimateOnEnable : MonoBehaviour {

	public string animationName;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void OnEnable()
	{
		GetComponent<Animator>().Play(animationName);
	}
}
