// Stand-in for the iTween animation library: no tweens run here, so stopping one by name does nothing.
using UnityEngine;

public class iTween : MonoBehaviour
{
	public static void StopByName(string name)
	{
	}
}
