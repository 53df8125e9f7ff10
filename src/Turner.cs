using UnityEngine;

public class Turner : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		// ignore unless the debug turner is on
		if(!GameManager.instance.character.m_debugTurnerOn)
			return;

		// Colliders tagged EndTrigger or Starbox never turn the character.
		if(collider && collider.tag!="EndTrigger" && collider.tag != "Starbox")
		{
			int direction = GameManager.instance.character.ChangeDirection();

			
			gameObject.transform.localRotation = Quaternion.Euler(0.0f,1, 0.0f);

			// A positive direction sets the y rotation to 0; any other direction sets it to 1
			// degree.
			if(direction > 0)
			{
				gameObject.transform.localRotation = Quaternion.Euler(0.0f,0, 0.0f);
			}
			else
			{
				gameObject.transform.localRotation = Quaternion.Euler(0.0f,1, 0.0f);
			}


		}
	}
}
