/*
 * Slides two water pieces right at speed units per second, kept offset apart; when the right piece
 * reaches middlePos + offset, it jumps behind the left piece and the two swap roles, so the pair
 * scrolls in a loop.
 */
using UnityEngine;

public class WaterScroller : MonoBehaviour
{
	const float middlePos = -5.9525f;

    public GameObject water1;
    public GameObject water2;

	GameObject rightWater;
	GameObject leftWater;

    public float speed = 1.0f;

    /// <summary>
    /// Spacing between the pieces; the wrap test and resets both use it.
    /// </summary>
    const float offset = 20.48f * 1;

    // Use this for initialization
    void Start()
    {
        water1.transform.localPosition = new Vector3(middlePos - offset, 0, 0);
        water2.transform.localPosition = new Vector3(middlePos, 0, 0);

		leftWater = water1;
		rightWater = water2;

    }
    
    // Update is called once per frame
    void Update()
    {
        water1.transform.localPosition += new Vector3(Time.deltaTime * speed, 0, 0);
        water2.transform.localPosition += new Vector3(Time.deltaTime * speed, 0, 0);

        // With speed 1, the right piece starts at middlePos and crosses this limit after about
        // 20.48 seconds.
        if (rightWater.transform.localPosition.x >= middlePos + offset)
        {
			// Both pieces snap to exact slots, so frame overshoot never changes their spacing.
			rightWater.transform.localPosition = new Vector3(middlePos - offset, 0, 0);
			leftWater.transform.localPosition = new Vector3(middlePos, 0, 0);

			// Swap so the next check watches the piece that is now on the right.
			var tmp = rightWater;
			rightWater = leftWater;
			leftWater = tmp;
        }
    }
}
