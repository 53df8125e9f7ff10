/// <summary>
/// Three vertical anchor choices, numbered 0 to 2 from Top down.
/// </summary>
public enum AnchorY
{
	Top,
	Center,
	Bottom
}
