// The service scenes: LeaderboardScene, RewardScene and the SDK test scenes.
using System;
using System.Collections.Generic;
using UnityEngine;

static class ServiceScenes
{
	/// <summary>
	/// Unlike ComponentScenes, this uses Add, which throws ArgumentException if a key is already
	/// present, so none of these names may be registered twice.
	/// </summary>
	public static void Register(Dictionary<string, Action> scenes, Dictionary<string, Action<GameObject>> prefabs)
	{
		scenes.Add("LeaderboardScene", BuildLeaderboardScene);
		scenes.Add("RewardScene", BuildRewardScene);
		scenes.Add("FBShareTest", BuildFBShareTest);
		// AdMobTest needs only the camera and the script object.
		scenes.Add("AdMobTest", () => Test<AdMobTest>("AdMobTest"));
		scenes.Add("ChartboostTest", BuildChartboostTest);
		// Test runs first as an argument. Then a SendEvent button at the origin sends sendEvent to
		// the new AnalyticsTest object.
		scenes.Add("AnalyticsTest", () => Call("SendEvent", 0f, 0f, "sendEvent", Test<AnalyticsTest>("AnalyticsTest").gameObject));
		scenes.Add("AdMobAnchorTest", BuildAdMobAnchorTest);
	}

	// A test scene: the camera and one object holding the script.
	static T Test<T>(string name) where T : MonoBehaviour
	{
		Make.Camera("Main Camera");
		return Make.Obj(name, null, 0f, 0f).AddComponent<T>();
	}

	// A button made as the scripts make theirs: OGUIHelper.getButton, whose OBasicButton sends method to receiver (itself when null).
	static GameObject Call(string name, float x, float y, string method, GameObject receiver)
	{
		// The pressed sprite is name + "Down", with no underscore, unlike the panel buttons in
		// ComponentScenes.
		GameObject b = OGUIHelper.getButton(name, Make.Sprite(name), Make.Sprite(name + "Down"), Make.Clip("button"), method, receiver, false);
		// This is a world position with z -5, since the button has no parent.
		b.transform.position = new Vector3(x, y, -5f);
		b.GetComponent<OBasicButton>().m_receiver = receiver ?? b;
		return b;
	}

	/// <summary>
	/// Wraps a slotted label's TextMesh in an OBasicLabel with the given text already set, so the
	/// object carries both OLabel and OBasicLabel.
	/// </summary>
	static OBasicLabel Basic(string name, GameObject parent, string text = "")
	{
		TextMesh t = Make.Text(name, parent);
		t.text = text;
		return t.gameObject.AddComponent<OBasicLabel>();
	}

	// A button with item, text and price labels and an icon.
	static OButtonPricedIcon Priced(string name, GameObject parent, float x, float y)
	{
		// The three labels sit at x -1, 0 and 1 and the icon at x -2, all relative to the button.
		OButtonPricedIcon b = Make.Button<OButtonPricedIcon>(name, parent, x, y);
		b.m_itemLabel = Make.Label(name + "Item", b.gameObject, -1f, 0f);
		b.m_textLabel = Make.Label(name + "Text", b.gameObject, 0f, 0f);
		b.m_priceLabel = Make.Label(name + "Price", b.gameObject, 1f, 0f);
		b.m_icon = Make.Art(name + "Icon", b.gameObject, -2f, 0f);
		return b;
	}

	static void BuildLeaderboardScene()
	{
		Make.Camera("Main Camera");
		LeaderboardScene s = Make.Obj("LeaderboardScene", null, 0f, 0f).AddComponent<LeaderboardScene>();
		s.m_leaderboardName = "Stage1";
		Make.Buttons(s.gameObject, "ButtonLogin", "ButtonUploadLb", "ButtonRetrieveLb", "ButtonShowLb", "Button_Exit");
		// Six priced entries stacked downward from y 2 to y -8 in steps of 2, stored in
		// m_buttonList from top to bottom.
		for (int i = 0; i < 6; i++) s.m_buttonList.Add(Priced("Entry" + i, s.gameObject, 0f, 2f - 2f * i));
	}

	static void BuildRewardScene()
	{
		Make.Camera("Main Camera");
		RewardScene s = Make.Obj("RewardScene", null, 0f, 0f).AddComponent<RewardScene>();
		Make.Buttons(s.gameObject, "ButtonBack", "ButtonNo");
		s.m_pointsLabel = Basic("Points", s.gameObject);
		// Five priced buttons in two columns, x -3 and 3, on rows at y 2, -1 and -4.
		s.m_tapJoyButton = Priced("TapJoyButton", s.gameObject, -3f, 2f);
		s.m_vungleButton = Priced("VungleButton", s.gameObject, 3f, 2f);
		s.m_facebookFanButton = Priced("FacebookFanButton", s.gameObject, -3f, -1f);
		s.m_twitterFanButton = Priced("TwitterFanButton", s.gameObject, 3f, -1f);
		s.m_googlePlusFanButton = Priced("GooglePlusFanButton", s.gameObject, -3f, -4f);
		// Each fan guide: its art and the button that opens the page.
		s.m_facebookTutorial = Guide("FacebookFan", s.gameObject, -4f);
		s.m_twitterTutorial = Guide("TwitterFan", s.gameObject, 0f);
		s.m_googlePlusTutorial = Guide("GooglePlusFan", s.gameObject, 4f);
	}

	static GameObject Guide(string fan, GameObject parent, float x)
	{
		// Each guide's art sits at y -7, with its label 1 unit above and its button 1.5 units
		// below.
		GameObject g = Make.Art(fan + "Tutorial", parent, x, -7f).gameObject;
		Make.Label(fan + "Guide", g, 0f, 1f, "Follow us: " + fan);
		Make.Button(fan + "TutorialButton", g, 0f, -1.5f);
		return g;
	}

	static void BuildFBShareTest()
	{
		FBShareTest t = Test<FBShareTest>("FBShareTest");
		t.m_fbLoginText = Make.Text("LoginText", t.gameObject);
		t.m_fbLoginText.text = "Login";
		// A blank 200x200 texture named SharePhoto.
		t.m_sharePhoto = new Texture2D(200, 200) { name = "SharePhoto" };
		t.m_userPhoto = Make.Art("UserPhoto", t.gameObject, 0f, 4f);
		t.m_userName = Basic("UserName", t.gameObject);
		// Entries come in pairs: an even index holds the button name, and the next odd index holds
		// the method it sends.
		string[] methods = { "Login", "loginFB", "SharePhoto", "sharePhoto", "SharePhotoURL", "sharePhotoURL", "ShareLink", "shareLink", "Invite", "inviteFriends", "DisplayPhoto", "displayPhoto" };
		// Six buttons, three per row at x -3, 0 and 3, on y -2 then -4. For example, i = 3 makes
		// Invite at (-3, -4), sending inviteFriends to the test object.
		for (int i = 0; i < 6; i++) Call(methods[2 * i], -3f + 3f * (i % 3), -2f - 2f * (i / 3), methods[2 * i + 1], t.gameObject);
	}

	static void BuildChartboostTest()
	{
		ChartboostTest t = Test<ChartboostTest>("ChartboostTest");
		// The ad network's manager as a scene object (it renames itself ChartBoostManager), with a button that caches an interstitial.
		GameObject cb = Make.Obj("Chartboost", null, 0f, 0f);
		cb.AddComponent<OChartboostHandler>();
		Call("ShowAd", -3f, 0f, "showAd", t.gameObject);
		// CacheAd goes to the Chartboost object, while ShowAd goes to the test script's object.
		Call("CacheAd", 0f, 0f, "cacheAd", cb);
		// With receiver null, watchVideo is sent to the button itself, which is also where
		// WatchVideoButton is added.
		Call("WatchVideo", 3f, 0f, "watchVideo", null).AddComponent<WatchVideoButton>();
	}

	static void BuildAdMobAnchorTest()
	{
		Make.Camera("Main Camera");
		// Three anchored objects, all at the origin with zero offsets; only their anchor pairs
		// differ.
		Anchor("AnchorTop", AnchorX.Center, AnchorY.Top, 0f, 0f);
		Anchor("AnchorBottomLeft", AnchorX.Left, AnchorY.Bottom, 0f, 0f);
		Anchor("AnchorCenterRight", AnchorX.Right, AnchorY.Center, 0f, 0f);
	}

	static void Anchor(string name, AnchorX x, AnchorY y, float xPos, float yPos)
	{
		AdMobAnchorTest a = Make.Art(name, null, 0f, 0f).gameObject.AddComponent<AdMobAnchorTest>();
		a.m_anchorX = x;
		a.m_anchorY = y;
		a.m_xPos = xPos;
		a.m_yPos = yPos;
	}
}
