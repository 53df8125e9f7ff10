using UnityEngine;

/// <summary>
/// Shows the live score in the steps label.
/// </summary>
public class EndlessMainUI : MainUI {

	void Awake(){
		//Hack! Set "stepsLabel.text" to 36 chars in order to force LabelAutoFitter to refit to 36 font size.
		stepsLabel.text = "1234567890abcdefghijklmnopqrstuvwxyz";
	}

	void Update ()
	{
		// This sets the text every frame, even when the score has not changed.
		stepsLabel.text = GameManager.instance.score.ToString ();
	}
}
