/*
 * Checks the rewarded-video flow against the game's real singletons. Each test queues an ad with
 * Fill, or sends a result straight to OnV4VCResult. It then checks the GameSettings counters and
 * which failure or reward windows became active. The reward name carried by a result decides the
 * payout. Debug switches, a pending timer and the presence of the listener can change or cancel
 * that payout. GameTest's constructor resets the world and the game's static fields first, so
 * every count here starts from its first value.
 */
using System;
using UnityEngine;
using Xunit;

public class AdTests : GameTest
{
	readonly GameplayScene scene;
	readonly AdColonyController ads;
	readonly GuiManager gui;
	readonly _Menu_LeveL_EventDispatcher dispatcher;

	public AdTests()
	{
		scene = new GameplayScene();
		scene.Load();
		// One frame runs before the singletons are read, so the loaded objects have set their
		// instances.
		World.Frame();
		ads = SingletonBehaviour<AdColonyController>.instance;
		gui = SingletonBehaviour<GuiManager>.instance;
		dispatcher = SingletonBehaviour<_Menu_LeveL_EventDispatcher>.instance;
	}

	/// <summary>
	/// Queues an ad with amount 1 under the given reward name, in the zone that the configuration
	/// maps the short key to.
	/// </summary>
	static void Fill(string zone, string name)
	{
		AdColony.GiveAd(PluginsConfiguration.adColonyZones[zone], name, 1);
	}

	[Fact]
	public void FillGasPlaysTheFuelUpAdOrOpensTheFailureWindows()
	{
		// With an empty tank and a fuel-up ad queued, touching fillGas plays it and the reward
		// fills the tank to 1.
		GameSettings.gas = 0;
		gui.GasOut(60);
		Fill("fuelUp", "Fuel Up");
		World.Touch(scene.fillGas);
		Assert.Equal(1f, GameSettings.gas);

		// The one queued ad was used above. This touch pays nothing, records the earn-video
		// failure as the previous window and opens both failure windows.
		GameSettings.gas = 0;
		World.Touch(scene.fillGas);
		Assert.Equal(0f, GameSettings.gas);
		Assert.Same(gui.earnVideoFailure, gui.previousWindow);
		Assert.True(gui.failureWindow.activeSelf);
		Assert.True(dispatcher.cashFailure.activeSelf);
	}

	[Fact]
	public void CallBacksGrantOneCompletedRewardAFrame()
	{
		// CallBacks polls PlayerPrefs keys set to "Completed". The first frame pays only Cash, 100
		// + 250 = 350, and sets that key to "False" so it is not paid again.
		CallBacks callBacks = Make<CallBacks>();
		GameSettings.Cash = 100;
		PlayerPrefs.SetString("Cash", "Completed");
		PlayerPrefs.SetString("Health", "Completed");
		World.Frame();
		Assert.Equal((350, 0, "False"), (GameSettings.Cash, GameSettings.health, PlayerPrefs.GetString("Cash")));
		// Health is paid within the next two frames, while Cash stays at 350.
		World.Frame();
		World.Frame();
		Assert.Equal((350, 1), (GameSettings.Cash, GameSettings.health));

		// HealthCallBack with a health-pack ad queued adds one more health, giving 2.
		Fill("healthPack", "Health Pack");
		callBacks.HealthCallBack();
		Assert.Equal(2, GameSettings.health);
	}

	[Fact]
	public void ResultsAreRoutedByRewardName()
	{
		// The name decides the reward, not the zone. A Health Pack ad from the cash zone gives 1
		// health and no cash, yet still counts one earn-cash video.
		Fill("cash", "Health Pack");
		ads.CashAd();
		Assert.Equal((1, 0, 1), (GameSettings.health, GameSettings.Cash, GameSettings.watchedVideoForEarnCash));
		Assert.True(gui.onHealthEarnedWindow.activeSelf);

		Fill("cash", "Cash");
		ads.CashAd();
		Assert.Equal(250, GameSettings.Cash);
		Assert.True(dispatcher.cashEarned.activeSelf);

		Fill("shield", "Shield Item");
		ads.ShieldItemAd();
		Assert.Equal(1, GameSettings.shield);

		PlayerManager player = SingletonBehaviour<PlayerManager>.instance;
		Fill("nitro", "Nitro Pack");
		ads.NitroPackAd();
		Assert.Equal(3f, player.Nitro.getNitro());

		// An unknown name such as Gold pays nothing, so health stays at 1.
		Fill("healthPack", "Gold");
		ads.HealthPackAd();
		Assert.Equal(1, GameSettings.health);

		// A Test Zone result pays every kind at once. Health and shield each go up by one, cash
		// rises 250 to reach 500, gas refills to 1, and the cleared nitro returns to 3.
		GameSettings.gas = 0;
		player.Nitro.clearNitro();
		Fill("healthPack", "Test Zone");
		ads.HealthPackAd();
		Assert.Equal((2, 2, 500, 1f, 3f), (GameSettings.health, GameSettings.shield, GameSettings.Cash, GameSettings.gas, player.Nitro.getNitro()));

		// Once the listener is gone, results pay nothing.
		UnityEngine.Object.Destroy(SingletonBehaviour<AdColonyListener>.instance);
		// Destroy takes effect at the end of the frame, so a frame runs before the result is sent.
		World.Frame();
		ads.OnV4VCResult(true, "Cash", 1);
		Assert.Equal(500, GameSettings.Cash);
	}

	[Fact]
	public void AFailedVideoIsAnnulledUnlessItPaysOrIsPending()
	{
		// A failed result with amount 0 is annulled. The annulled count reads 8, no cash is paid,
		// and both failure windows open.
		ads.OnV4VCResult(false, "Cash", 0);
		Assert.Equal((8, 0), (GameSettings.videosAnnuled, GameSettings.Cash));
		Assert.True(dispatcher.cashFailure.activeSelf);
		Assert.True(gui.failureWindow.activeSelf);

		// A failed result that still carries amount 1 pays 250 cash.
		ads.OnV4VCResult(false, "Cash", 1);
		Assert.Equal(250, GameSettings.Cash);
		// With dataTime a minute ahead the video counts as pending. A failed Shield Item result
		// then still grants a shield and leaves the annulled count at 8.
		WatchVideo.dataTime = DateTime.Now.AddMinutes(1);
		ads.OnV4VCResult(false, "Shield Item", 0);
		Assert.Equal((1, 8), (GameSettings.shield, GameSettings.videosAnnuled));

		// a failed nitro video gives no nitro
		WatchVideo.dataTime = DateTime.Now;
		PlayerManager player = SingletonBehaviour<PlayerManager>.instance;
		float nitro = player.Nitro.getNitro();
		ads.OnV4VCResult(false, "Nitro Pack", 0);
		Assert.Equal(nitro, player.Nitro.getNitro());
	}

	[Fact]
	public void DebugSwitchesOverrideZoneAndResult()
	{
		DebugManager debug = SingletonBehaviour<DebugManager>.instance;
		// With the debug-zone switch on, a cash ad plays the test-zone ad instead, granting one
		// shield and one health.
		debug.adColony_debugZone = true;
		Fill("test", "Test Zone");
		ads.CashAd();
		Assert.Equal((1, 1), (GameSettings.shield, GameSettings.health));

		// Only the debug state counts; with no fill it grants health and a free tank.
		debug.adColony_debug = debug.adColonyAdsState = true;
		GameSettings.gas = 0;
		ads.FuelUpAd();
		Assert.Equal((2, 1f), (GameSettings.health, GameSettings.gas));
		Assert.False(dispatcher.cashFailure.activeSelf);
		Assert.False(gui.failureWindow.activeSelf);
		// While the debug state is on, even a failed Shield Item result pays a second shield.
		ads.OnV4VCResult(false, "Shield Item", 0);
		Assert.Equal(2, GameSettings.shield);

		// With the state off and the debug switch still on, even a successful Cash result is
		// annulled. Cash stays at the 250 from the test-zone ad.
		debug.adColonyAdsState = false;
		ads.OnV4VCResult(true, "Cash", 1);
		Assert.Equal((8, 250), (GameSettings.videosAnnuled, GameSettings.Cash));
	}
}

// The main menu: only the objects the ad scripts use.
public class AdMenuTests : GameTest
{
	readonly AdColonyController ads;
	readonly GuiManager gui;
	readonly _Menu_LeveL_EventDispatcher dispatcher;

	/// <summary>
	/// All components are added to an inactive object and activated together, so their Awake runs
	/// with the hidden windows already assigned.
	/// </summary>
	public AdMenuTests() : base("MainMenu")
	{
		GameObject game = new GameObject("Game");
		game.SetActive(false);
		game.AddComponent<DebugManager>();
		game.AddComponent<GlobalProperties>();
		gui = game.AddComponent<GuiManager>();
		gui.earnVideoFailure = Window();
		gui.failureWindow = Window();
		dispatcher = game.AddComponent<_Menu_LeveL_EventDispatcher>();
		dispatcher.cashFailure = Window();
		ads = game.AddComponent<AdColonyController>();
		game.AddComponent<AdColonyListener>();
		game.SetActive(true);
		World.Frame();
	}

	/// <summary>
	/// Starts hidden, so an assertion can tell when the ad code activates it.
	/// </summary>
	static GameObject Window()
	{
		GameObject window = new GameObject("Window");
		window.SetActive(false);
		return window;
	}

	[Fact]
	public void FailuresOpenNoFailureWindowAndNitroIsSaved()
	{
		// With nothing queued, CashAd opens the earn-video and cash-failure windows.
		ads.CashAd();
		Assert.True(gui.earnVideoFailure.activeSelf);
		Assert.True(dispatcher.cashFailure.activeSelf);
		ads.OnV4VCResult(false, "Cash", 0);
		ads.OnV4VCResult(false, "Health Pack", 0);
		// In the main menu, failed results are still annulled, but the general failure window
		// stays closed.
		Assert.Equal((8, 0), (GameSettings.videosAnnuled, GameSettings.health));
		Assert.False(gui.failureWindow.activeSelf);

		// Nitro earned in the menu is stored in GameSettings.nitro.
		AdColony.GiveAd(PluginsConfiguration.adColonyZones["nitro"], "Nitro Pack", 1);
		ads.NitroPackAd();
		Assert.Equal(100000, GameSettings.nitro);
	}
}

public class AdvertRandomTests : GameTest
{
	[Fact]
	public void TrueFirstNeverTwiceRunningKeptInPlayerPrefs()
	{
		// The first value is true. After it, two trues never come in a row, and 40 to 100 of 200
		// draws are true.
		Assert.True(AdvertRandom.value);
		bool last = true;
		int shown = 0;
		for (int i = 0; i < 200; i++)
		{
			bool value = AdvertRandom.value;
			Assert.False(last && value);
			shown += value ? 1 : 0;
			last = value;
		}
		Assert.InRange(shown, 40, 100);

		// Clearing PlayerPrefs makes the next value true again, so the state is kept there.
		PlayerPrefs.DeleteAll();
		Assert.True(AdvertRandom.value);
	}
}
