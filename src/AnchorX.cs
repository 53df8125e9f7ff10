/// <summary>
/// Three horizontal anchor choices, numbered 0 to 2 in declared order.
/// </summary>
public enum AnchorX
{
	Left,
	Center,
	Right
}
