/*
 * Tests the manager singletons directly, without the game's scenes. These are OGameMgr's popup and
 * scene stacks over scenes built by a local helper, ODBMgr's saved values across Fresh.Restart,
 * and ODownloadMgr's task states. Each test calls EngineHost.Step between a request and the assert
 * that depends on it.
 */
using System;
using UnityEngine;
using Xunit;

public class ManagerTests
{
	/// <summary>
	/// Builds what a registered scene holds: a game scene object named after the scene, and two
	/// popup objects, P1 and P2, that ShowPopup finds by name.
	/// </summary>
	static void Scene(string name)
	{
		new GameObject(name).AddComponent<OGameScene>();
		new GameObject("P1").AddComponent<OPopupScene>();
		new GameObject("P2").AddComponent<OPopupScene>();
	}

	[Fact]
	public void PopupsStackOverTheSceneAndScenesPopBack()
	{
		Fresh.Start();
		EngineHost.RegisterScene("SceneA", () => Scene("SceneA"));
		EngineHost.RegisterScene("SceneB", () => Scene("SceneB"));
		EngineHost.LoadScene("SceneA");
		OGameMgr mgr = Singleton<OGameMgr>.Instance;
		Assert.Equal("SceneA", mgr.GetCurrentGameScene().name);
		Assert.False(GameObject.Find("P1") != null);

		// P2 opens over P1, and the assert expects P1 no longer to be found, so only the top popup
		// is shown; hiding P2 must bring P1 back.
		mgr.ShowPopup("P1");
		mgr.ShowPopup("P2");
		Assert.Equal("P2", mgr.GetCurrentGameScene().name);
		Assert.Null(GameObject.Find("P1"));

		mgr.HidePopup();
		Assert.Equal("P1", mgr.GetCurrentGameScene().name);
		Assert.NotNull(GameObject.Find("P1"));
		mgr.HidePopup();
		Assert.Equal("SceneA", mgr.GetCurrentGameScene().name);
		Assert.False(mgr.IsPopupVisible());

		// PushScene is checked only after a Step, and the same OGameMgr instance must survive the
		// load.
		mgr.PushScene("SceneB");
		EngineHost.Step();
		Assert.Equal("SceneB", EngineHost.LoadedScene);
		Assert.Same(mgr, Singleton<OGameMgr>.Instance);
		Assert.Equal("SceneB", mgr.GetCurrentGameScene().name);

		mgr.PopScene();
		EngineHost.Step();
		Assert.Equal("SceneA", mgr.GetCurrentGameScene().name);
		// Popping when only SceneA is left keeps SceneA loaded instead of leaving no scene.
		mgr.PopScene();
		EngineHost.Step();
		Assert.Equal("SceneA", EngineHost.LoadedScene);
	}

	/// <summary>
	/// Values set through ODBMgr come back after Fresh.Restart, while a key never set, the revive
	/// count, still reads START_REVIVES.
	/// </summary>
	[Fact]
	public void SavedValuesSurviveARestart()
	{
		Fresh.Start();
		ODBMgr db = Singleton<ODBMgr>.Instance;
		Assert.Equal(OGameConfig.START_REVIVES, db.getInt(ODBKeys.REVIVE_COUNT));
		Assert.True(db.getBool(ODBKeys.MUSIC_ON));
		Assert.False(db.getBool(ODBKeys.IS_APP_FIRST_OPEN));
		db.setInt(ODBKeys.BEST_SCORE, 42);
		db.setBool(ODBKeys.SFX_ON, false);

		Fresh.Restart();
		db = Singleton<ODBMgr>.Instance;
		Assert.Equal(42, db.getInt(ODBKeys.BEST_SCORE));
		Assert.False(db.getBool(ODBKeys.SFX_ON));
		Assert.Equal(OGameConfig.START_REVIVES, db.getInt(ODBKeys.REVIVE_COUNT));
	}

	/// <summary>
	/// Counts Execute calls and never changes the task's state itself, so every state change the
	/// asserts see comes from the manager.
	/// </summary>
	class CountingTask : DownloadTask
	{
		public int m_executed;
		public override void Execute() { m_executed++; }
	}

	[Fact]
	public void DownloadTaskRunsToDoneAndAnIntervalTaskComesBack()
	{
		Fresh.Start();
		ODownloadMgr downloads = Singleton<ODownloadMgr>.Instance;
		CountingTask once = new CountingTask();
		downloads.QueueTask(once);
		CountingTask again = new CountingTask();
		// Queued with an interval of 0 so that it comes back after DONE; once has no interval and
		// must stay DONE.
		downloads.QueueTask(again, 0);

		// One step moves once to EXECUTING and the next to DONE; the three further steps must not
		// run it again.
		EngineHost.Step();
		Assert.Equal(DownloadState.EXECUTING, once.m_curState);
		EngineHost.Step();
		Assert.Equal(DownloadState.DONE, once.m_curState);
		for (int i = 0; i < 3; i++)
			EngineHost.Step();
		Assert.Equal(1, once.m_executed);
		Assert.Equal(DownloadState.DONE, again.m_curState);

		// Done with an interval of 0 minutes: due again as soon as the clock moves on.
		for (int i = 0; i < 50 && again.m_curState == DownloadState.DONE; i++)
		{
			// Sleeping 1 ms lets the clock move past the moment the task finished, so its 0-minute
			// interval has passed.
			System.Threading.Thread.Sleep(1);
			EngineHost.Step();
		}
		Assert.Equal(DownloadState.WAITING, again.m_curState);
		Assert.Equal(1, again.m_executed);

		// Each return from the backlog starts its count again, so the failsafe never stops a task that keeps succeeding.
		System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		// Runs until m_executed first passes MAX_FAILED_ATTEMPTS + 1, that is, reaches
		// MAX_FAILED_ATTEMPTS + 2, bounded by 10 s of real time so that a task that stops fails
		// the assert below instead of hanging.
		while (again.m_executed <= ODownloadMgr.MAX_FAILED_ATTEMPTS + 1 && clock.ElapsedMilliseconds < 10000)
		{
			System.Threading.Thread.Sleep(1);
			EngineHost.Step();
		}
		Assert.Equal(ODownloadMgr.MAX_FAILED_ATTEMPTS + 2, again.m_executed);
		Assert.Equal(1, again.m_requests);
	}
}
