/// <summary>
/// Social pages the player can follow. The value names are used as keys ("ISLIKED_" + name in
/// ODBMgr, and the reward key passed to ORewardsHandler), so they must not be renamed.
/// </summary>
public enum OFanNetwork
{
	FACEBOOK,
	TWITTER,
	GOOGLEPLUS
}
