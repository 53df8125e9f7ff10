/*
 * Drives the pause, rewards, debug, settings and home menus with GamePlayer.Boot and Fresh.Do. The
 * asserts check the returned screen text, Time.timeScale and values saved through ODBMgr.
 * OpenRewards reaches the rewards popup from a started run but never calls Fresh.Start, so each
 * caller starts or restarts first. Revive counts are checked against 20 at a fresh start plus each
 * claim.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static ODBMgr Db { get { return Singleton<ODBMgr>.Instance; } }

	// The main scene with the run started, then the pause popup and the rewards popup over it.
	static string OpenRewards()
	{
		// No Fresh.Start here: AFollowedNetworkStaysDisabledAtTheNextLaunch calls this after
		// Fresh.Restart to keep its saved like.
		GamePlayer.Boot("SGameScene");
		Fresh.Do("press Btn_OK");
		Fresh.Do("press Btn_Pause");
		return Fresh.Do("press Btn_Rewards");
	}

	/// <summary>
	/// Pausing stops time and hides the score. About, opened from the pause, hides the level label,
	/// and Escape returns to the pause with LEVEL 1 shown; Rewards opens and Back returns. OK or
	/// Escape resumes at time scale 1.
	/// </summary>
	[Fact]
	public void PauseStopsTimeHidesTheHudAndResumes()
	{
		Fresh.Start();
		GamePlayer.Boot("SGameScene");
		Fresh.Do("press Btn_OK");
		string pause = Fresh.Do("press Btn_Pause");
		Assert.Contains("popup: SPausePopup", pause);
		Assert.DoesNotContain("label Score", pause);
		Assert.Equal(0f, Time.timeScale);
		Fresh.Do("press Btn_Music");
		Assert.False(Db.getBool(ODBKeys.MUSIC_ON));

		string about = Fresh.Do("press Btn_About");
		Assert.Contains("popup: SAboutPopup", about);
		Assert.DoesNotContain("label LevelText", about);
		string back = Fresh.Do("key Escape");
		Assert.Contains("popup: SPausePopup", back);
		Assert.Contains("label LevelText: LEVEL 1", back);
		Assert.Contains("popup: SRewardsPopup", Fresh.Do("press Btn_Rewards"));
		Assert.Contains("popup: SPausePopup", Fresh.Do("press Btn_Back"));

		Assert.Contains("label Score: 0", Fresh.Do("press Btn_OK"));
		Assert.Equal(1f, Time.timeScale);
		Fresh.Do("press Btn_Pause");
		Assert.Contains("label Score: 0", Fresh.Do("key Escape"));
		Assert.Equal(1f, Time.timeScale);
	}

	/// <summary>
	/// While paused, a like opens the network's page and claims 30 revives at once, taking the
	/// count from 20 to 50, and a second like of the same network does nothing. Watch plays a video
	/// ad and claims the remote config's REWARDS_VIDEO value; Escape then steps back one popup at a
	/// time.
	/// </summary>
	[Fact]
	public void RewardsFollowANetworkOnceAndClaimTheVideoReward()
	{
		Fresh.Start();
		Assert.Contains("label LikeReward: " + OGameConfig.FACEBOOK_REWARDS_VALUE, OpenRewards());
		// Paused: the claim comes at once.
		string like = Fresh.Do("press Btn_Like");
		Assert.Contains("Application.OpenURL: https://www.facebook.com/", like);
		Assert.Contains("popup: SRewardsClaimPopup", like);
		Assert.Contains("label ClaimAmount: 30", like);
		Assert.Equal(50, Db.getInt(ODBKeys.REVIVE_COUNT));
		Assert.Contains("popup: SRewardsPopup", Fresh.Do("press Btn_BackClaim"));
		// A second like of the same network does nothing.
		string again = Fresh.Do("press Btn_Like");
		Assert.DoesNotContain("OpenURL", again);
		Assert.Contains("popup: SRewardsPopup", again);
		Assert.Equal(50, Db.getInt(ODBKeys.REVIVE_COUNT));

		string watch = Fresh.Do("press Btn_Watch");
		// Read at claim time, so the check holds whether the served value or the default one is in
		// effect.
		int video = Singleton<ORemoteConfigMgr>.Instance.getInt("REWARDS_VIDEO");
		Assert.Contains("Vungle: playing incentivized ad", watch);
		Assert.Contains("label ClaimAmount: " + video, watch);
		Assert.Equal(50 + video, Db.getInt(ODBKeys.REVIVE_COUNT));
		Assert.Contains("popup: SRewardsPopup", Fresh.Do("key Escape"));
		Assert.Contains("popup: SPausePopup", Fresh.Do("key Escape"));
	}

	/// <summary>
	/// A like saved for one network survives a restart and still blocks that network's reward,
	/// while a like of another network still claims.
	/// </summary>
	[Fact]
	public void AFollowedNetworkStaysDisabledAtTheNextLaunch()
	{
		Fresh.Start();
		OpenRewards();
		Fresh.Do("press Btn_Twitter");
		Assert.True(Singleton<OFanHandler>.Instance.isFanPageLiked(OFanNetwork.TWITTER));

		// Restart keeps the saved values, so OpenRewards can run again without Fresh.Start.
		Fresh.Restart();
		OpenRewards();
		int revives = Db.getInt(ODBKeys.REVIVE_COUNT);
		string again = Fresh.Do("press Btn_Twitter");
		Assert.DoesNotContain("OpenURL", again);
		Assert.Contains("popup: SRewardsPopup", again);
		Assert.Equal(revives, Db.getInt(ODBKeys.REVIVE_COUNT));
		Assert.Contains("popup: SRewardsClaimPopup", Fresh.Do("press Btn_Google"));
	}

	/// <summary>
	/// With time running, a like from the game over popup claims only after a delay: not yet at 1
	/// s, shown by 2 s, and the count then reaches 50.
	/// </summary>
	[Fact]
	public void WhileTimeRunsTheClaimComesAfterOneAndAHalfSeconds()
	{
		Fresh.Start();
		GamePlayer.Boot("SGameScene");
		Fresh.Do("press Btn_OK");
		// A death before any scored turn leads to game over, not to a revive, as Die(0, 0) shows,
		// so Btn_Rewards here belongs to the game over popup.
		Fresh.Do("touch WallLeft");
		Assert.Contains("popup: SGameOverPopup", Fresh.Do("wait 2"));
		Fresh.Do("press Btn_Rewards");
		Assert.Contains("popup: SRewardsPopup", Fresh.Do("press Btn_Google"));
		Assert.Contains("popup: SRewardsPopup", Fresh.Do("wait 1"));
		Assert.Contains("label ClaimAmount: 30", Fresh.Do("wait 1"));
		Assert.Equal(50, Db.getInt(ODBKeys.REVIVE_COUNT));
	}

	/// <summary>
	/// Seeds a later launch, then checks that the bot is off at first. The debug popup adds
	/// revives, tracks an event, shows a banner, resets saved progress and turns the bot on. An
	/// interstitial shows only once a game over has cached one.
	/// </summary>
	[Fact]
	public void DebugPopupAddsResetsAndTurnsTheBotOn()
	{
		Fresh.Start();
		// A later launch: the tutorial is done (a run's first taps go to it), a like and a best score are saved.
		Db.setBool(ODBKeys.FINISH_TUTORIAL, true);
		Db.setBool("ISLIKED_TWITTER", true);
		Db.setInt(ODBKeys.BEST_SCORE, 9);
		GamePlayer.Boot("SGameScene");
		// Kept through the Reset and the run below; the asserts expect this same character object
		// to be in play after them.
		Character ch = GameManager.instance.character;
		// Bot off: a turner's collider is off and a touch does not turn.
		int direction = ch.GetDirection();
		Fresh.Do("touch Turner");
		Assert.Equal(direction, ch.GetDirection());
		Assert.False(GameObject.Find("Turner").GetComponent<Collider2D>().enabled);

		Assert.Contains("popup: SDebugPopup", Fresh.Do("press Btn_Debug"));
		Fresh.Do("press Btn_AddRevives");
		// 70 is the 20 of a fresh start plus 50 from the button.
		Assert.Equal(70, Db.getInt(ODBKeys.REVIVE_COUNT));
		Assert.Contains("GA: event Progress/Score/Score/1", Fresh.Do("press Btn_Track"));
		Assert.Contains("InMobi: banner shown", Fresh.Do("press Btn_Banner"));
		// No interstitial is cached yet: nothing shows.
		Assert.DoesNotContain("showing interstitial", Fresh.Do("press Btn_Interstitial"));
		Fresh.Do("press Btn_Reset");
		Assert.Equal(20, Db.getInt(ODBKeys.REVIVE_COUNT));
		Assert.Equal(0, Db.getInt(ODBKeys.BEST_SCORE));
		Assert.False(Db.getBool("ISLIKED_TWITTER"));
		Assert.False(Db.getBool(ODBKeys.FINISH_TUTORIAL));

		Assert.Contains("BOT ON : True", Fresh.Do("press Btn_Bot"));
		Assert.Contains("popup: SplashScene", Fresh.Do("press Btn_OK"));
		// This second OK starts the run with the bot on: a Turner touch now reverses the direction
		// and does not kill the character.
		Fresh.Do("press Btn_OK");
		direction = ch.GetDirection();
		Fresh.Do("touch Turner");
		Assert.Equal(-direction, ch.GetDirection());
		Assert.False(ch.m_isDying);

		// A game over caches an interstitial; the debug popup's button then shows it.
		Fresh.Do("touch WallLeft");
		// The 2 s wait covers the death and the game over popup, which caches the interstitial
		// that the debug button later shows.
		Assert.Contains("Chartboost: caching interstitial", Fresh.Do("wait 2"));
		Fresh.Do("press Btn_OK");
		Fresh.Do("press Btn_Debug");
		Assert.Contains("Chartboost: showing interstitial", Fresh.Do("press Btn_Interstitial"));
	}

	/// <summary>
	/// In a run the settings popup pauses time. The music toggle saves and mutes, and Back resumes
	/// with the game no longer paused. About leaves the scene, Back from it returns to the splash
	/// popup, and Home leads to the stage select scene.
	/// </summary>
	[Fact]
	public void SettingsInTheGamePauseSaveAndLeadToAboutAndBack()
	{
		Fresh.Start();
		GamePlayer.Boot("SGameScene");
		Fresh.Do("press Btn_OK");
		Assert.Contains("popup: SettingsPopup", Fresh.Do("press Btn_Settings"));
		Assert.Equal(0f, Time.timeScale);
		OButtonToggle music = UnityEngine.Object.FindObjectOfType<SettingsPopup>().m_Music;
		Assert.True(music.GetToggle());
		Fresh.Do("press ToggleButtonMusic");
		Assert.False(Db.getBool(ODBKeys.MUSIC_ON));
		Assert.False(AudioManager.instance.m_MusicOn);
		Assert.Contains("popup: none", Fresh.Do("press ButtonBack"));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(GameManager.instance.bGamePaused);

		Fresh.Do("press Btn_Settings");
		Assert.Contains("scene: AboutScene", Fresh.Do("press ButtonAbout"));
		Assert.Contains("popup: SplashScene", Fresh.Do("press ButtonBack"));
		// The settings popup left before the scene change does not come back.
		Assert.Contains("popup: none", Fresh.Do("press Btn_OK"));
		Fresh.Do("press Btn_Settings");
		Assert.Contains("StageSelectScene", Fresh.Do("press ButtonHome"));
	}

	/// <summary>
	/// With no GameManager, the home scene's settings, shop, credits, store, leaderboard and play
	/// buttons are driven in turn. A scene that cannot be loaded gives an error message and leaves
	/// the home scene loaded.
	/// </summary>
	[Fact]
	public void HomeSceneOpensSettingsAndTheMenuScenes()
	{
		Fresh.Start();
		// A launch that has run no game yet.
		GameManager.instance = null;
		Assert.Contains("scene: HomeScene", GamePlayer.Boot("HomeScene"));
		Assert.Contains("popup: SettingsPopup", Fresh.Do("press Btn_Setting"));
		Fresh.Do("press ToggleButtonSFX");
		Assert.False(Db.getBool(ODBKeys.SFX_ON));
		string back = Fresh.Do("press ButtonBack");
		Assert.Contains("popup: none", back);
		// No game runs here: Back closes the popup cleanly.
		Assert.DoesNotContain("Exception", back);

		Assert.Contains("popup: DebugPopup", Fresh.Do("press Btn_Shop"));
		Assert.Contains("scene: AboutScene", Fresh.Do("press Btn_Credits"));
		Assert.Contains("scene: HomeScene", Fresh.Do("press ButtonBack"));
		Fresh.Do("press Btn_Shop");
		string setting = Fresh.Do("press Btn_Setting");
		Assert.Contains("Scene 'SettingScene' couldn't be loaded", setting);
		Assert.Contains("scene: HomeScene", setting);
		Assert.Contains("scene: StoreScene", Fresh.Do("press Btn_Store"));

		// Booted again because the store press left the store scene loaded, and again below
		// because the leaderboard press also leaves home.
		GamePlayer.Boot("HomeScene");
		Fresh.Do("press Btn_Shop");
		Assert.Contains("LeaderboardScene", Fresh.Do("press Btn_Leaderboard"));
		GamePlayer.Boot("HomeScene");
		Assert.Contains("StageSelectScene", Fresh.Do("press Btn_HomePlay"));
	}
}
