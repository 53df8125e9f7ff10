using System.Diagnostics;
using UnityEngine;
using Xunit;

public class MainGameTests
{
	static int ActiveChunks()
	{
		int count = 0;
		foreach (Transform chunk in GameObject.Find("SGameScene/WallRoot/GENERATED_LEVEL").transform)
			if (chunk.gameObject.activeSelf) count++;
		return count;
	}

	[Fact]
	public void LaunchLoadsTheGameUnderTheHomePopup()
	{
		Fresh.Start();
		Assert.Contains("scene: SHome", GamePlayer.Boot("SHome"));
		// The remote config task queued at start brings the served config.
		Stopwatch clock = Stopwatch.StartNew();
		while (Singleton<ORemoteConfigMgr>.Instance.getInt("REWARDS_VIDEO") != Fresh.SERVED_REWARDS_VIDEO && clock.ElapsedMilliseconds < 10000)
			GamePlayer.Do("wait 0.1");
		Assert.Equal(Fresh.SERVED_REWARDS_VIDEO, Singleton<ORemoteConfigMgr>.Instance.getInt("REWARDS_VIDEO"));

		string screen = GamePlayer.Do("press Btn_HomePlay");
		Assert.Contains("scene: SGameScene", screen);
		Assert.Contains("popup seen: SLoading", screen);
		Assert.Contains("popup: SplashScene", screen);
		Assert.Equal(OGameConfig.START_REVIVES, Singleton<ODBMgr>.Instance.getInt(ODBKeys.REVIVE_COUNT));
		Assert.Equal(0, Singleton<ODBMgr>.Instance.getInt(ODBKeys.BEST_SCORE));
		// A first launch: the tutorial chunk, the root chunk and five more stand in the pool's parent.
		Assert.Equal(7, ActiveChunks());
		Assert.True(GameObject.Find("SGameScene/WallRoot/GENERATED_LEVEL").transform.childCount > 7);

		Vector3 start = GameManager.instance.character.transform.position;
		GamePlayer.Do("wait 1");
		Assert.Equal(start, GameManager.instance.character.transform.position);
	}
}
