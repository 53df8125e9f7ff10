// Scenes of their own for the components no other scene holds.
using System;
using System.Collections.Generic;
using UnityEngine;

static class ComponentScenes
{
	public static void Register(Dictionary<string, Action> scenes, Dictionary<string, Action<GameObject>> prefabs)
	{
	}
}
