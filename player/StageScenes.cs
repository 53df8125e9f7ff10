// The stage mode's scenes: StageSelectScene and GameScene.
using System;
using System.Collections.Generic;
using UnityEngine;

static class StageScenes
{
	public static void Register(Dictionary<string, Action> scenes, Dictionary<string, Action<GameObject>> prefabs)
	{
	}
}
