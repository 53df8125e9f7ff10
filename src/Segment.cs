/*
 * Level segment that holds its height and references to its markers, end objects and level label.
 * Start replaces the renderer field with this object's SpriteRenderer.
 */
using UnityEngine;

public class Segment : MonoBehaviour
{
    public float height;
    public CheckpointMarker checkpointMarker;
    public StarboxMarker m_starboxMarker;
    public EndObjects endObjects;
    public OLabel m_levelText;

    public SpriteRenderer renderer;

    float m_beatCtr = 1.0f;

    bool m_isBeat = true;

	// Use this for initialization
	void Start ()
    {
        renderer = gameObject.GetComponent<SpriteRenderer>();
	}
}
