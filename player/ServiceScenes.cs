// The service scenes: LeaderboardScene, RewardScene and the SDK test scenes.
using System;
using System.Collections.Generic;
using UnityEngine;

static class ServiceScenes
{
	public static void Register(Dictionary<string, Action> scenes, Dictionary<string, Action<GameObject>> prefabs)
	{
	}
}
