/*
 * Pairs a position with a direction value; Character records one at each turn.
 */
using UnityEngine;

public class CharPosInfo {

	public Vector3 pos;
	public int direction;

	public CharPosInfo(Vector3 _pos, int dir) {
		pos = _pos;
		direction = dir;
	}
}
