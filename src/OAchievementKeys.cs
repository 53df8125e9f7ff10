using System.Collections;

public class OAchievementKeys {
	
	/// <summary>
	/// Builds a new list on every call, so each caller gets its own copy of the achievement
	/// definitions.
	/// </summary>
	public static ArrayList getAchievementKeys() {
		
		ArrayList ach_keys = new ArrayList();
		
		//Game Center Keys have Name, IDS, GROUP(hashed),(TEST HASH)
		
		ach_keys.Add (new OAchievement("Get5S","Get 5 S", "grp.com.rentelor.31days.get5S","CggIptOEwW8QAhAC"));
		
		return ach_keys;
		
	}
	
}
