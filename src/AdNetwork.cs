/// <summary>
/// ADMOB is another name of GOOGLE: one network, one value.
/// </summary>
public enum AdNetwork
{
	GOOGLE,
	ADMOB = GOOGLE,
	CHARTBOOST,
	VUNGLE
}
