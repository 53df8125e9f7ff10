// The menu scenes: HomeScene, AboutScene, StoreScene.
using System;
using System.Collections.Generic;
using UnityEngine;

static class MenuScenes
{
	public static void Register(Dictionary<string, Action> scenes, Dictionary<string, Action<GameObject>> prefabs)
	{
	}
}
