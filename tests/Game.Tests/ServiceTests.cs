/*
 * Drives the game's service singletons through scenes run headless: remote config and the download
 * queue, local and cloud storage, ads, analytics, achievements, the leaderboard, social sharing
 * and reward points. Each test opens with Fresh.Start, and Fresh.Restart in the middle of a test
 * checks what outlives a new launch. GamePlayer.Boot and GamePlayer.Do return a screen print
 * (labels, scene, popup) that the assertions search. Fresh.Logged returns what a callback logs.
 * Waits step the engine in a loop capped at ten seconds, so a stalled download ends as a failed
 * assertion instead of a hang.
 */
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class ServiceTests
{
	[Fact]
	public void RemoteConfigFromTheServerReplacesTheShippedOne()
	{
		Fresh.Start();
		ORemoteConfigMgr config = Singleton<ORemoteConfigMgr>.Instance;
		// Before the download runs, the config answers with the shipped value. An unknown string
		// key gives the empty string rather than null.
		Assert.Equal(OGameConfig.WATCH_REWARDS_VALUE, config.getInt("REWARDS_VIDEO"));
		Assert.Equal("", config.getString("NO_SUCH_KEY"));

		// The served file has a dot-decimal float; a device locale with a decimal comma reads it too.
		System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
		// The culture is switched before the download is enabled, so the served file is parsed
		// while a decimal comma is the current separator.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("fr-FR");
		// The fetch only begins once ODownloadMgr is enabled, so the reads above can only have
		// seen the shipped values.
		Singleton<ODownloadMgr>.Instance.enabled = true;
		Stopwatch clock = Stopwatch.StartNew();
		// Each pass sleeps 5 ms and then steps the engine, because the download only advances
		// through EngineHost.Step. The loop ends as soon as the served value shows, or after 10000
		// ms.
		while (config.getInt("REWARDS_VIDEO") != Fresh.SERVED_REWARDS_VIDEO && clock.ElapsedMilliseconds < 10000)
		{
			System.Threading.Thread.Sleep(5);
			EngineHost.Step();
		}
		// The culture is restored before the assertions, so a failing assertion cannot leave fr-FR
		// set for later tests on this thread.
		System.Globalization.CultureInfo.CurrentCulture = culture;
		Assert.Equal(Fresh.SERVED_REWARDS_VIDEO, config.getInt("REWARDS_VIDEO"));
		Assert.True(config.getBool("AD_VIDEO_VUNGLE_ENABLED"));
	}

	[Fact]
	public void TheServedConfigOutlivesTheSceneLoadAndReachesTheRewardsPopup()
	{
		Fresh.Start();
		// Booting SHome loads a scene while the download is still running. The loop then waits in
		// game time with "wait 0.1" steps rather than sleeping.
		GamePlayer.Boot("SHome");
		Stopwatch clock = Stopwatch.StartNew();
		while (Singleton<ORemoteConfigMgr>.Instance.getInt("REWARDS_VIDEO") != Fresh.SERVED_REWARDS_VIDEO && clock.ElapsedMilliseconds < 10000)
			GamePlayer.Do("wait 0.1");
		GamePlayer.Do("press Btn_HomePlay");
		GamePlayer.Do("press Btn_OK");
		GamePlayer.Do("press Btn_Pause");
		// The route is home, play, OK, pause, rewards. The WatchReward label is checked against
		// the served number, so the popup must read the config after the served file has replaced
		// the shipped one.
		Assert.Contains("label WatchReward: " + Fresh.SERVED_REWARDS_VIDEO, GamePlayer.Do("press Btn_Rewards"));
	}

	/// <summary>
	/// A task that never finishes and always reports failure. m_executed counts how many times the
	/// manager ran it.
	/// </summary>
	class FailingTask : DownloadTask
	{
		public int m_executed;
		public override void Execute() { m_executed++; }
		public override bool IsTaskDone() { return false; }
		public override bool IsTaskFail() { return true; }
	}

	[Fact]
	public void AFailingTaskIsExecutedAgainUntilTheFailsafe()
	{
		Fresh.Start();
		FailingTask task = new FailingTask();
		Singleton<ODownloadMgr>.Instance.QueueTask(task);
		// Thirty engine steps are enough for the manager to use up its retries.
		for (int i = 0; i < 30; i++)
			EngineHost.Step();
		// The task runs once and is then retried MAX_FAILED_ATTEMPTS times. After that the manager
		// marks it DONE instead of retrying forever.
		Assert.Equal(ODownloadMgr.MAX_FAILED_ATTEMPTS + 1, task.m_executed);
		Assert.Equal(DownloadState.DONE, task.m_curState);
	}

	// The log and the screen prints of a boot (unless null) and the commands after it.
	static string Run(string boot, params string[] commands)
	{
		// Boot and Do return screen prints. Writing them to the console inside Logged puts them
		// into the same captured text as the log lines.
		return Fresh.Logged(() =>
		{
			if (boot != null) Console.Write(GamePlayer.Boot(boot));
			foreach (string c in commands) Console.Write(GamePlayer.Do(c));
		});
	}

	[Fact]
	public void SavedValuesSurviveARestartAndComeBackFromTheCloud()
	{
		Fresh.Start();
		FB.Logout();
		// While logged out, an upload is refused with a message and nothing reaches the cloud.
		Assert.Contains("Must Login to Facebook for Cloud", Fresh.Logged(() => Singleton<OCloudMgr>.Instance.UploadCloud()));
		// Pressing Login in FBShareTest logs the test user in and saves their id under FB_USERID,
		// which the cloud calls below rely on.
		Run("FBShareTest", "press Login");
		Assert.Equal(FB.TEST_USER_ID, Singleton<ODBMgr>.Instance.getString("FB_USERID"));
		ODBMgr db = Singleton<ODBMgr>.Instance;
		DateTime when = new DateTime(2024, 5, 6, 7, 8, 9);
		db.setInt(ODBKeys.BEST_SCORE, 12);
		db.setFloat("SPEED", 1.5f);
		db.setBool(ODBKeys.SFX_ON, false);
		db.setString("NAME", "Ann");
		db.setDateTime("LAST_PLAY", when);
		// One of each stored type is written before the upload, so the cloud copy holds all five.
		Singleton<OCloudMgr>.Instance.UploadCloud();

		// After the restart, each value must be read back from persistent storage rather than from
		// memory.
		Fresh.Restart();
		db = Singleton<ODBMgr>.Instance;
		Assert.Equal(12, db.getInt(ODBKeys.BEST_SCORE));
		Assert.Equal(1.5f, db.getFloat("SPEED"));
		Assert.False(db.getBool(ODBKeys.SFX_ON));
		Assert.Equal("Ann", db.getString("NAME"));
		Assert.Equal(when, db.getDateTime("LAST_PLAY"));
		// With a default given, a missing key returns the default without a log line. Without one,
		// it returns 0 and logs an error.
		Assert.Equal(7, db.getInt("NO_SUCH_KEY", 7));
		Assert.Contains("Error: Failed to getInt for NO_SUCH_KEY", Fresh.Logged(() => Assert.Equal(0, db.getInt("NO_SUCH_KEY"))));

		OCloudMgr cloud = Singleton<OCloudMgr>.Instance;
		// Until DownloadCloud runs after the restart, the cloud manager holds nothing, so the
		// caller's default of 3 comes back.
		Assert.Equal(3, cloud.getInt(ODBKeys.BEST_SCORE, 3));
		cloud.DownloadCloud();
		Assert.Equal(12, cloud.getInt(ODBKeys.BEST_SCORE));
		Assert.Equal(1.5f, cloud.getFloat("SPEED"));
		// A default of true is passed, so a false result can only come from the downloaded value.
		Assert.False(cloud.getBool(ODBKeys.SFX_ON, true));
		Assert.Equal("Ann", cloud.getString("NAME"));
		Assert.Equal(when, cloud.getDateTime("LAST_PLAY", DateTime.MinValue));
	}

	[Fact]
	public void AChartboostInterstitialShowsOnlyAfterACacheAndTheVideoButtonAsksForAVideo()
	{
		Fresh.Start();
		GoogleAnalytics.Events.Clear();
		// Showing before anything is cached logs the request but shows no interstitial. Booting
		// the scene is enough to create the ChartBoostManager object.
		string log = Run("ChartboostTest", "press ShowAd");
		Assert.Contains("ChartboostTest showAd", log);
		Assert.DoesNotContain("showing interstitial", log);
		Assert.NotNull(GameObject.Find("ChartBoostManager"));

		Assert.Contains("ChartboostMgr didCacheInterstitial", Run(null, "press CacheAd"));
		// With an ad cached, the show goes through, closes within 0.1 s and sends exactly one
		// analytics event.
		log = Run(null, "press ShowAd", "wait 0.1");
		Assert.Contains("Chartboost: showing interstitial", log);
		Assert.Contains("ChartboostMgr didCloseInterstitial", log);
		Assert.Equal(new[] { "Features/Interstitial Show//0" }, GoogleAnalytics.Events);
		// A single show uses up the cache, so a second show with no new cache shows nothing.
		Assert.DoesNotContain("showing interstitial", Run(null, "press ShowAd"));

		// The video button asks for an incentivized video rather than the interstitial.
		Assert.Contains("Vungle: playing incentivized ad", Run(null, "press WatchVideo"));
	}

	[Fact]
	public void TheAdMobBannerLastsAsLongAsItsSceneAndRemoveAllAdsTakesDownTheRegisteredOnes()
	{
		Fresh.Start();
		Assert.Contains("GoogleMobileAds.CreateAd(YOUR_ADMOB_ANDROID_AD_UNIT_ID)", Run("AdMobTest"));
		// The banner is made when its scene boots and removed when another scene loads, so it
		// lives only as long as its scene.
		Assert.Contains("GoogleMobileAds.RemoveAd()", Fresh.Logged(() => { EngineHost.LoadScene("AnalyticsTest"); EngineHost.Step(); }));
		// The application quits: the engine destroys the scene, and the banner goes with it.
		Assert.Contains("GoogleMobileAds.CreateAd(", Run("TestScenesMenu", "press Btn_AdMobTest"));
		Assert.Contains("GoogleMobileAds.RemoveAd()", Run(null, "quit"));

		OAdMgr ads = Singleton<OAdMgr>.Instance;
		// All three networks report available here, so the createAd calls below are not refused.
		Assert.True(ads.isAdAvailable(AdNetwork.GOOGLE) && ads.isAdAvailable(AdNetwork.VUNGLE) && ads.isAdAvailable(AdNetwork.CHARTBOOST));
		Assert.Contains("Vungle: playing ad", Fresh.Logged(() => ads.createAd(AdNetwork.VUNGLE)));
		ads.createAd(AdNetwork.GOOGLE);
		// removeAllAds takes down the banner registered by createAd. The second call logs nothing,
		// so the first one also emptied the list of registered ads.
		Assert.Contains("RemoveAd()", Fresh.Logged(() => ads.removeAllAds()));
		Assert.Equal("", Fresh.Logged(() => ads.removeAllAds()));
	}

	[Fact]
	public void AnchoredObjectsSitAtTheScreenEdgesAndBelowTheBanner()
	{
		Fresh.Start();
		GamePlayer.Boot("AdMobAnchorTest");
		Camera cam = Camera.main;
		// The world y of the screen row a hundred pixels below the top. The top anchor is expected
		// half a unit under it.
		float bannerLine = cam.ScreenToWorldPoint(new Vector3(0, cam.pixelHeight - 2 * 50, 0)).y;
		Vector3 top = GameObject.Find("AnchorTop").transform.position;
		Assert.Equal(0f, top.x, 3);
		Assert.Equal(bannerLine - 0.5f, top.y, 3);
		Vector3 corner = GameObject.Find("AnchorBottomLeft").transform.position;
		// Corner and edge anchors sit 0.5 inside the values returned by OResolutionHandler.L(),
		// B() and R(), each compared to three decimals.
		Assert.Equal(OResolutionHandler.L() + 0.5f, corner.x, 3);
		Assert.Equal(OResolutionHandler.B() + 0.5f, corner.y, 3);
		Assert.Equal(OResolutionHandler.R() - 0.5f, GameObject.Find("AnchorCenterRight").transform.position.x, 3);
	}

	[Fact]
	public void GameEventsReachAnalyticsAndAchievementsWaitForTheGameCentre()
	{
		Fresh.Start();
		GoogleAnalytics.Events.Clear();
		Flurry.Events.Clear();
		GamePlayer.Boot("SHome");
		GamePlayer.Do("press Btn_HomePlay");
		GamePlayer.Do("press Btn_OK");
		// m_turnsScore is set before the death, so the game-over path reports a score of 3.
		GameManager.instance.m_turnsScore = 3;
		GamePlayer.Do("touch WallLeft");
		// Touching WallLeft kills the character. After 3 s the revive popup is up, and Skip moves
		// on to game over.
		Assert.Contains("popup: SRevivePopup", GamePlayer.Do("wait 3"));
		Assert.Contains("popup: SGameOverPopup", GamePlayer.Do("press Btn_Skip"));
		// The events arrive in this order: the app open at boot, then the beat-score event, then
		// the score event, both carrying 3.
		Assert.Equal(new[] { "Progress/AppOpen//0", "Progress/Beat Score/3/3", "Progress/Score/3/3" }, GoogleAnalytics.Events);

		Assert.Contains("Flurry: event sendEvent", Run("AnalyticsTest", "press SendEvent"));
		Assert.Equal(new[] { "showAnalyticsScene", "sendEvent" }, Flurry.Events);

		GameServices.Achievements.Clear();
		OAchievementMgr achievements = Singleton<OAchievementMgr>.Instance;
		// Two unlock calls send nothing to GameServices. The achievement only reaches it when the
		// UI is shown, and it is recorded at 100 even though the first call passed 40.
		achievements.achievementUnlocked("Get5S", 40f);
		achievements.achievementUnlocked("Get5S");
		Assert.Empty(GameServices.Achievements);
		string log = Fresh.Logged(() => achievements.showAchievementsUI());
		Assert.Equal(100f, GameServices.Achievements["CggIptOEwW8QAhAC"]);
		Assert.Contains("GameServices: achievements shown (1)", log);
	}

	[Fact]
	public void TheLeaderboardLogsInUploadsAndShowsTheEntries()
	{
		Fresh.Start();
		FB.Logout();
		GamePlayer.Boot("SHome");
		GamePlayer.Do("press Btn_Shop");
		Assert.Contains("scene: LeaderboardScene", GamePlayer.Do("press Btn_Leaderboard"));
		// While logged out, an upload is refused with a message.
		Assert.Contains("Must Login to Facebook for Leaderboards", Run(null, "press ButtonUploadLb"));

		GamePlayer.Do("press ButtonLogin");
		// Right after login the first entry is still hidden. The entries appear only after a
		// second of game time.
		Assert.False(GameObject.Find("LeaderboardScene").transform.Find("Entry0").gameObject.activeSelf);
		GamePlayer.Do("wait 1");
		Assert.True(GameObject.Find("LeaderboardScene").transform.Find("Entry0").gameObject.activeSelf);
		// The upload reports 10 for the test user to GameServices and also writes it to the user's
		// LEADERBOARD row under Stage1.
		Assert.Contains("GameServices: score 10 by Test User to YOUR_ANDROID_LEADERBOARD_ID", Run(null, "press ButtonUploadLb"));
		Assert.Equal(10f, Parse.ParseObject.FindByKey("LEADERBOARD", "fbUserID", FB.TEST_USER_ID)["Stage1"]);

		GamePlayer.Do("press ButtonRetrieveLb");
		string screen = GamePlayer.Do("press ButtonShowLb");
		// Each filled entry shows a rank from 0, a name and a score. Entries with no player keep
		// the placeholder text "Name".
		Assert.Contains("label Entry0Item: 0\nlabel Entry0Text: Test User\nlabel Entry0Price: 10\n", screen);
		Assert.Contains("label Entry1Text: Name", screen);
		// More players than the six entry buttons: the first six are shown.
		for (int i = 1; i <= 6; i++) GameServices.ReportScore("YOUR_ANDROID_LEADERBOARD_ID", "player" + i, "Player " + i, i);
		GamePlayer.Do("press ButtonRetrieveLb");
		screen = Run(null, "press ButtonShowLb");
		// Seven players and six buttons must not throw, and no placeholder entry may be left.
		Assert.DoesNotContain("Exception", screen);
		Assert.DoesNotContain("Text: Name", screen);
		Assert.Contains("scene: SHome", GamePlayer.Do("press Button_Exit"));
	}

	[Fact]
	public void FacebookSharesWaitForTheLoginWhenLoggedOut()
	{
		Fresh.Start();
		FB.Logout();
		string log = Run("FBShareTest", "press SharePhoto");
		Assert.Contains("label LoginText: Login", log);
		// Sharing while logged out asks for a login first. The photo is posted only after the
		// login completes, which the index order checks.
		Assert.True(log.IndexOf("FB: login asked") < log.IndexOf("FB: logged in") && log.IndexOf("FB: logged in") < log.IndexOf("FB: posted photo 'SharePhoto'"));
		// Pressing Login while logged in logs out and switches the button text back. The next
		// press logs in again.
		Assert.Contains("label LoginText: Login", Run(null, "press Login"));
		Assert.False(FB.IsLoggedIn);
		Assert.Contains("label LoginText: Logout", Run(null, "press Login"));

		log = Run(null, "press ShareLink", "press SharePhotoURL", "press Invite");
		// Once logged in, none of these shares asks for a login.
		Assert.DoesNotContain("login asked", log);
		Assert.Contains("FB: shared link 'http://www.studio.example'", log);
		Assert.Contains("picture 'http://www.studio.example/uploads/share-photo.png'", log);
		Assert.Contains("FB: request 'Select friends to invite'", log);
		// Booting the scene again shows the user name, so the login lasts beyond the scene.
		Assert.Contains("label UserName: Test User", Run("FBShareTest"));
	}

	[Fact]
	public void RewardPointsComeFromTheFanPagesOnceAndFromTheVideo()
	{
		Fresh.Start();
		GamePlayer.Boot("SHome");
		// RewardScene is pushed over SHome, so the back button at the end pops to SHome.
		Singleton<OGameMgr>.Instance.PushScene("RewardScene");
		string screen = GamePlayer.Do("wait 0.1");
		// Points start at 0. Each button shows what it awards: 0, 5 and 30.
		Assert.Contains("label Points: 0\nlabel TapJoyButtonItem: 0\nlabel VungleButtonItem: 5\nlabel FacebookFanButtonItem: 30\n", screen);
		Assert.DoesNotContain("Guide", screen);

		// The first press on the fan button shows a guide. The guide's tutorial button opens the
		// fan page URL, credits 30 and marks the page liked.
		Assert.Contains("label FacebookFanGuide", GamePlayer.Do("press FacebookFanButton"));
		string log = Run(null, "press FacebookFanTutorialButton");
		Assert.Contains("Application.OpenURL: " + OGameConfig.FACEBOOK_URL_ANDROID, log);
		Assert.Contains("label Points: 30", log);
		Assert.DoesNotContain("Guide", log);
		Assert.True(Singleton<OFanHandler>.Instance.isFanPageLiked(OFanNetwork.FACEBOOK));
		// Once the page is liked, the fan button no longer shows the guide, so the 30 points are
		// credited only once.
		Assert.DoesNotContain("Guide", GamePlayer.Do("press FacebookFanButton"));

		// The video adds 5 to the 30 already earned, and the total of 35 is saved under
		// REWARD_POINTS.
		Assert.Contains("label Points: 35", GamePlayer.Do("press VungleButton"));
		Assert.Equal(35, Singleton<ODBMgr>.Instance.getInt("REWARD_POINTS"));
		Assert.Contains("scene: SHome", GamePlayer.Do("press ButtonBack"));
	}
}
