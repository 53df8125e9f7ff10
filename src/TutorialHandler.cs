using UnityEngine;

public class TutorialHandler : MonoBehaviour {

	public GameObject endMarker;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only the character collider advances the tutorial, and only from step 1 to 2 or from step 4
	/// to 5.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider)
	{
		// check if tag is Character Collider
		if(collider.gameObject.tag == "CharCollider")
		{
			Debug.Log("Show Tutorial");
			// do tutorial
			switch(GameManager.instance.m_tutorialStep)
			{
			case 1:
				GameManager.instance.m_tutorialStep = 2;
				GameManager.instance.TriggerTutorial(2);
				// This freezes game time, which stays frozen until Time.timeScale is set again.
				Time.timeScale = 0;
				break;
			case 4:
				GameManager.instance.m_tutorialStep = 5;
				GameManager.instance.TriggerTutorial(5);
				Time.timeScale = 0;
				break;
			}
		}
	}
}
