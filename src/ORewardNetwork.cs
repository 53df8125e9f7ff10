/// <summary>
/// Networks that give reward points. The fan networks share their names with OFanNetwork, so a
/// fan network's name is also its reward key.
/// </summary>
public enum ORewardNetwork
{
	TAPJOY,
	VUNGLE,
	FACEBOOK,
	TWITTER,
	GOOGLEPLUS
}
