using System.Collections;

/// <summary>
/// Keys of the values ODBMgr keeps. getInitDBValues gives the first-launch defaults as strings, in
/// the form ODBMgr stores them. IS_APP_FIRST_OPEN has no default, so a first launch reads false.
/// </summary>
public class ODBKeys
{
	public const string APP_VER				= "APP_VER";
	public const string BEST_SCORE			= "BEST_SCORE";
	public const string DID_RATE_US			= "DID_RATE_US";
	public const string FINISH_TUTORIAL		= "FINISH_TUTORIAL";
	public const string IS_APP_FIRST_OPEN	= "IS_APP_FIRST_OPEN";
	public const string LEVEL_INFO			= "LEVEL_INFO_";	// + level index: locked,finished,deaths achieved,starbox achieved,deaths
	public const string MUSIC_ON			= "MUSIC_ON";
	public const string REVIVE_COUNT		= "REVIVE_COUNT";
	public const string SFX_ON				= "SFX_ON";
	
	public static Hashtable getInitDBValues()
	{
		Hashtable values = new Hashtable();
		values.Add(APP_VER, OGameConfig.APP_VER.ToString());
		values.Add(BEST_SCORE, "0");
		values.Add(DID_RATE_US, false.ToString());
		values.Add(FINISH_TUTORIAL, false.ToString());
		values.Add(MUSIC_ON, true.ToString());
		values.Add(REVIVE_COUNT, OGameConfig.START_REVIVES.ToString());
		values.Add(SFX_ON, true.ToString());
		return values;
	}
}
