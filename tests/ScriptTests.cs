/*
 * Drives the game's scripts through the Unity and Umeng classes under stubs and judges them by
 * what those classes record: the Umeng calls list, the loaded level name, scaled rectangles and
 * the child objects made. xUnit builds a new ScriptTests for each test, so the constructor resets
 * the shared static values first. Manager sets up KM3rdSDKManager the way a scene does, and tests
 * that count calls clear the list again afterwards, because Start on a phone has already recorded
 * the session call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using com.syderex.StarGame;
using com.syderex.utils;
using Umeng;
using UnityEngine;
using Xunit;

// The stand-ins hold static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
	// Each test starts from a fresh level on a phone, with nothing sent to Umeng.
	public ScriptTests()
	{
		// This marks every object left from earlier tests as destroyed and empties the scene, so
		// Instance can't find an old manager, and it also restarts the level clock.
		Application.LoadLevel("Test");
		Application.platform = RuntimePlatform.Android;
		Analytics.calls.Clear();
		GUI.click = null;
	}

	// The manager as a scene holds it: on a GameObject, sent Start.
	static KM3rdSDKManager Manager()
	{
		new GameObject("SDK").AddComponent<KM3rdSDKManager>().gameObject.SendMessage("Start");
		return KM3rdSDKManager.Instance;
	}

	[Fact]
	public void PreLoadStartLoadsMenus()
	{
		new GameObject("Launch").AddComponent<KMPreLoad>().gameObject.SendMessage("Start");
		Assert.Equal("Menus", Application.loadedLevelName);
	}

	[Fact]
	public void InstanceIsTheSceneManagerOrNullWithError()
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		// Debug.LogError writes to Console with an "Error: " prefix, so swapping Console.Out
		// captures it; while the scene holds no manager, the test expects null plus that error.
		Assert.Null(KM3rdSDKManager.Instance);
		Console.SetOut(console);
		Assert.Contains("Error: KM3rdSDKManager could not find himself!", log.ToString());

		KM3rdSDKManager manager = new GameObject().AddComponent<KM3rdSDKManager>();
		// No Start is sent here, so the test expects Instance to come from the scene alone.
		Assert.Same(manager, KM3rdSDKManager.Instance);
	}

	[Fact]
	public void StartOpensSessionOnPhoneOnly()
	{
		Application.platform = RuntimePlatform.LinuxPlayer;
		KM3rdSDKManager manager = Manager();
		manager.GALevelStart("1");
		manager.GALevelCompleted("1");
		manager.GALevelFailed("1");
		manager.GASetUserLevel(1);
		manager.GAChargeRequest("coins", 1, 10);
		manager.GABuyGold(1, 1);
		manager.GABuyCoins(1);
		manager.GAExchangeGodJades(1);
		manager.GAShareToSocial();
		// On a desktop player, none of these calls, not even the session start sent by Manager,
		// may reach Umeng.
		Assert.Empty(Analytics.calls);

		Application.platform = RuntimePlatform.IPhonePlayer;
		manager.gameObject.SendMessage("Start");
		Assert.Equal(new[] { "StartWithAppKeyAndChannelId(" + KMGlobalVar.UMengID + ", " + KMGlobalVar.channelID + ")" }, Analytics.calls);
	}

	[Fact]
	public void LevelCallsReachUmeng()
	{
		KM3rdSDKManager manager = Manager();
		Analytics.calls.Clear();
		manager.GALevelStart("3");
		manager.GALevelCompleted("3");
		manager.GALevelFailed("4");
		manager.GASetUserLevel(5);
		manager.GALevelEvent("Win", "3");
		// GALevelEvent is expected to join the name and the level with an underscore, so "Win" and
		// "3" give Event(Win_3).
		Assert.Equal(new[] { "StartLevel(3)", "FinishLevel(3)", "FailLevel(4)", "SetUserLevel(5)", "Event(Win_3)" }, Analytics.calls);
	}

	[Fact]
	public void ChargeRequestPaysOneItem()
	{
		KM3rdSDKManager manager = Manager();
		Analytics.calls.Clear();
		manager.GAChargeRequest("coins_100", 0.99, 100);
		// The coins count 100 is expected in Pay's price place, with amount fixed at 1 and source
		// AppStore.
		Assert.Equal(new[] { "Pay(0.99, AppStore, coins_100, 1, 100)" }, Analytics.calls);
	}

	[Fact]
	public void GoldJadeAndSocialCallsReachUmeng()
	{
		KM3rdSDKManager manager = Manager();
		Analytics.calls.Clear();
		manager.GABuyGold(200, 1.5f);
		manager.GABuyCoins(30);
		manager.GAExchangeGodJades(40);
		manager.GAShareToSocial();
		// These three send off a phone too.
		Application.platform = RuntimePlatform.LinuxPlayer;
		manager.GASendALiveMessage();
		manager.GABonousGold(10);
		manager.GABonousGodJade(2);
		// GAExchangeGodJades(40) is expected to record two calls, a Use of 40 gold and then a Buy
		// of 5 GodJade at 40, while GABuyCoins(30) records both amount and price as 30.
		Assert.Equal(new[] { "Buy(Gold, 200, 1.5)", "Use(Gold, 30, 30)", "Use(Gold, 40, 40)", "Buy(GodJade, 5, 40)", "Event(ShareToSocial)",
			"Event(SendALiveMessage)", "Bonus(10, Source2)", "Bonus(GodJade, 2, 1, Source2)" }, Analytics.calls);
	}

	[Fact]
	public void KMRectScalesLayoutToScreen()
	{
		Screen.SetResolution(2272, 1280, true);
		// At 2272x1280 every value doubles, so 568, 320, 100, 50 give 1136, 640, 200, 100, while
		// at 320x568 every value halves.
		Assert.Equal(new Rect(1136, 640, 200, 100), KMTools.KMRect(568, 320, 100, 50));
		Screen.SetResolution(320, 568, true);
		Assert.Equal(new Rect(160, 284, 50, 25), KMTools.KMRect(320, 568, 100, 50));
	}

	[Fact]
	public void ButtonsArePressedOnlyInsideTheirScaledRect()
	{
		Screen.SetResolution(2272, 1280, true);
		GUI.click = new Vector3(1200, 700, 0);
		// Scaled to (1136, 640, 200, 100), the rect covers x from 1136 up to below 1336 and y from
		// 640 up to below 740, so (1200, 700) hits it.
		Assert.True(KMTools.GUIHiddenButton(568, 320, 100, 50));
		Assert.True(KMTools.GUIScaleButton(568, 320, 100, 50, "OK"));
		// Inside the layout's rect, outside the screen's.
		GUI.click = new Vector3(600, 340, 0);
		Assert.False(KMTools.GUIHiddenButton(568, 320, 100, 50));
		Assert.False(KMTools.GUIScaleButton(568, 320, 100, 50, "OK"));
	}

	[Fact]
	public void AddChildJoinsParent()
	{
		GameObject parent = new GameObject("Parent");
		parent.layer = 5;
		ActionManager child = KMTools.AddChild<ActionManager>(parent);
		Assert.Same(parent.transform, child.gameObject.transform.parent);
		Assert.Equal(5, child.gameObject.layer);
		Assert.Equal("ActionManager", child.gameObject.name);

		GameObject prefab = new GameObject("Prefab");
		prefab.transform.localPosition = new Vector3(1, 2, 3);
		prefab.transform.localScale = new Vector3(2, 2, 2);
		GameObject clone = KMTools.AddChild(parent, prefab);
		Assert.Equal("Prefab(Clone)", clone.name);
		Assert.Same(parent.transform, clone.transform.parent);
		// The prefab's position (1, 2, 3) and scale 2 are expected back at zero and one, even
		// though Instantiate copies them.
		Assert.Equal(Vector3.zero, clone.transform.localPosition);
		Assert.Equal(Vector3.one, clone.transform.localScale);
		Assert.Equal(5, clone.layer);

		Assert.Equal("Null", KMTools.GetTypeName(null));
		Assert.Equal("GameObject", KMTools.GetTypeName(parent));
	}

	[Fact]
	public void RandomItemPicksFromTheList()
	{
		Assert.Null(new List<string>().RandomItem());
		Assert.Equal("a", new List<string> { "a" }.RandomItem());
		Assert.Contains(new List<string> { "a", "b", "c" }.RandomItem(), new[] { "a", "b", "c" });
		// Calls in quick succession don't keep picking the same item.
		List<int> list = new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
		int repeats = 0;
		for (int i = 0, last = -1; i < 1000; i++)
		{
			int item = list.RandomItem();
			if (item == last)
				repeats++;
			last = item;
		}
		// If the picks were independent and uniform over ten items, about one in ten would repeat
		// the previous one, so near 100 of the 999 pairs, well under 500.
		Assert.True(repeats < 500);
	}
}
