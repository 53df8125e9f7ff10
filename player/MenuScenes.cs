// The menu scenes: HomeScene, AboutScene, StoreScene.
using System;
using System.Collections.Generic;
using UnityEngine;

static class MenuScenes
{
	public static void Register(Dictionary<string, Action> scenes, Dictionary<string, Action<GameObject>> prefabs)
	{
		scenes["HomeScene"] = BuildHomeScene;
		scenes["AboutScene"] = () => Scene<AboutScene>("AboutScene", "ButtonBack");
		scenes["StoreScene"] = () => Scene<StoreScene>("StoreScene");
	}

	// A camera, the audio and the scene object with its script and the buttons its OnButtonUp names (in a row below any popup's).
	static GameObject Scene<T>(string name, params string[] buttons) where T : OGameScene
	{
		Make.Camera("Main Camera");
		Make.Audio();
		GameObject scene = Make.Obj(name, null, 0f, 0f);
		scene.AddComponent<T>();
		for (int i = 0; i < buttons.Length; i++) Make.Button(buttons[i], scene, -4.5f + 3f * i, -8f);
		return scene;
	}

	// The stage mode's home: play, settings and the shop button that opens the debug menu.
	static void BuildHomeScene()
	{
		Scene<HomeScene>("HomeScene", "Btn_HomePlay", "Btn_Setting", "Btn_Shop", "Btn_MenuBack");
		MainScenes.Settings(null);
		Make.Buttons(Make.Popup<DebugPopup>("DebugPopup", null).gameObject, "Btn_Setting", "Btn_Leaderboard", "Btn_Store", "Btn_Credits");
	}
}
