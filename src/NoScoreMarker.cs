using UnityEngine;

public class NoScoreMarker : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
    }
	
    // Update is called once per frame
    void Update ()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        // Any 2D collider entering this trigger clears m_noScore, because the other collider is
        // not checked.
        GameManager.instance.m_noScore = false;
    }
}
