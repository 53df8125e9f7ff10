using UnityEngine;

public class DieChecker : OSprite {

	private bool die;

	// Use this for initialization
	void Start () {
		die = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetDie(bool _die)
	{
		die = _die;
	}

	public bool GetDie()
	{
		return die;
	}

	/// <summary>
	/// Any 3D collision sets the flag; only SetDie clears it.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		die = true;
	}
}
