using System.Diagnostics;
using UnityEngine;
using Xunit;

public class ServiceTests
{
	[Fact]
	public void RemoteConfigFromTheServerReplacesTheShippedOne()
	{
		Fresh.Start();
		ORemoteConfigMgr config = Singleton<ORemoteConfigMgr>.Instance;
		Assert.Equal(OGameConfig.WATCH_REWARDS_VALUE, config.getInt("REWARDS_VIDEO"));
		Assert.Equal("", config.getString("NO_SUCH_KEY"));

		Singleton<ODownloadMgr>.Instance.enabled = true;
		Stopwatch clock = Stopwatch.StartNew();
		while (config.getInt("REWARDS_VIDEO") != Fresh.SERVED_REWARDS_VIDEO && clock.ElapsedMilliseconds < 10000)
		{
			System.Threading.Thread.Sleep(5);
			EngineHost.Step();
		}
		Assert.Equal(Fresh.SERVED_REWARDS_VIDEO, config.getInt("REWARDS_VIDEO"));
		Assert.True(config.getBool("AD_VIDEO_VUNGLE_ENABLED"));
	}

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
		for (int i = 0; i < 30; i++)
			EngineHost.Step();
		Assert.Equal(ODownloadMgr.MAX_FAILED_ATTEMPTS + 1, task.m_executed);
		Assert.Equal(DownloadState.DONE, task.m_curState);
	}
}
