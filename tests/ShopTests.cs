/*
 * Checks the in-app shop and the store menus in the MainMenu setting. ShopTests build a
 * ShopController and ShopButtons and feed product details and paid marks through GoogleIAB. They
 * then touch buttons and read the cash, health and packs granted, along with what Swrve and
 * MATBinding recorded. StoreTests place MenuCamera objects at heights equal to their ids, so a
 * menu switch shows in the view's y position, and check the MorePacks flags, the back button and
 * the list arrows. RunStoreTests repeat the store windows and back-button order inside the
 * gameplay scene.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Shop;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	readonly ShopButton button;

	public ShopTests() : base("MainMenu")
	{
		// Revenue info is sent only with this flag on, and the menu dispatcher needs a TextMesh
		// for its total.
		Make<DebugManager>().sending_to_swrve_revenueInfo = true;
		Make<SWRVE_EventsManager>();
		Make<SWRVE_Currencies>();
		Make<_Menu_LeveL_EventDispatcher>().totalScore = Make<TextMesh>();
		button = Button("c1_gold_safe");
	}

	/// <summary>
	/// A collider makes the button touchable, and the TextMesh receives its price.
	/// </summary>
	static ShopButton Button(string product)
	{
		ShopButton button = Make<ShopButton>();
		button.gameObject.AddComponent<BoxCollider>();
		button.priceText = button.gameObject.AddComponent<TextMesh>();
		button.shopItem.remoteName = product;
		return button;
	}

	/// <summary>
	/// The controller prices buttons and consumes owned purchases when it starts, so one frame runs
	/// first.
	/// </summary>
	static ShopController Shop()
	{
		ShopController shop = Make<ShopController>();
		World.Frame();
		return shop;
	}

	[Fact]
	public void PaidSafeIsPricedBoughtAndReportedAsOneCombo()
	{
		// Details reach the store before the shop starts, and the price string is shown exactly as
		// given.
		GoogleIAB.AddSkuDetails(new GoogleSkuInfo(new Dictionary<string, object> { { "productId", "c1_gold_safe" }, { "price", "$9.99" }, { "price_amount_micros", "9990000" } }));
		Shop();
		Assert.Equal("$9.99", button.priceText.text);

		// Only a product marked paid grants anything: 5000 cash, 10 health, paid-user status and
		// three events. MAT gets one measure, with 9990000 micros becoming 9.99 USD.
		GoogleIAB.MarkPaid("c1_gold_safe");
		World.Touch(button.gameObject);
		Assert.Equal(5000, GameSettings.Cash);
		Assert.Equal(10, GameSettings.health);
		Assert.True(GameSettings.IsPaidUser);
		Assert.Equal(new[] { "store.dont_buy_for", "store.buy_combo_pack", "store.complete_purchase" }, SentEvents());
		Assert.Equal("YOUR_MAT_EVENT_ID c1_gold_safe 9.99 USD", MATBinding.measured.Single());
	}

	[Fact]
	public void ButtonOpenedAfterTheStoresAnswerShowsItsPrice()
	{
		GoogleIAB.AddSkuDetails(new GoogleSkuInfo(new Dictionary<string, object> { { "productId", "c1_hp_1" }, { "price", "2,39 EUR" }, { "price_amount_micros", "2390000" } }));
		Shop();
		// A button made after the shop started still gets its price on the next frame.
		ShopButton late = Button("c1_hp_1");
		World.Frame();
		Assert.Equal("2,39 EUR", late.priceText.text);
	}

	[Fact]
	public void UnpaidPurchaseGrantsNothing()
	{
		Shop();
		// Console output is captured to find the failure message, and the old writer is restored
		// before any assertion can throw.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		World.Touch(button.gameObject);
		Console.SetOut(console);

		Assert.Contains("Purchase failed", log.ToString());
		Assert.Equal(0, GameSettings.Cash + GameSettings.health);
		Assert.False(GameSettings.IsPaidUser);
		Assert.Empty(SentEvents());
		Assert.Empty(MATBinding.measured);
	}

	[Fact]
	public void SingleRewardsReportTheirOwnPurchase()
	{
		// The mystery box activates the current car's hidden extra, so a car with one inactive
		// extra is made the menu's car.
		Parametrs car = Make<Parametrs>();
		car.mysteryBoxExtras = new[] { new GameObject("Phantom") };
		car.mysteryBoxExtras[0].SetActive(false);
		Make<MainMenu_CarControler>().currentCarObject = car.gameObject;
		ShopController shop = Shop();

		// DebugConsume grants without buying: 105000 cash from the trunk, 4 health, one double
		// pack, and the box's three flags, whose product must be 1.
		foreach (string id in new[] { "c1_trunk_full_of_gold", "c1_hp_1", "c1_double_1", "c1_mb" })
			shop.DebugConsume(id);

		Assert.Equal(105000, GameSettings.Cash);
		Assert.Equal(4, GameSettings.health);
		Assert.Equal(1, GameSettings.doublePack);
		Assert.Equal(1, GameSettings.phantom * GameSettings.likeASirON * GameSettings.toothON);
		Assert.True(car.mysteryBoxExtras[0].activeSelf);
		Assert.Equal(new[] { "store.dont_buy_for", "store.buy_gold", "store.dont_buy_for", "store.buy_health",
			"store.dont_buy_for", "store.dont_buy_for", "currency_given", "store.buy_mystery_box" }, SentEvents());
		// Event 3 is the health purchase, and it names its own product.
		Assert.Equal("c1_hp_1", Swrve.sentEvents[3].Value["item"]);
	}

	[Fact]
	public void OwnedPurchaseIsConsumedOnceAtStart()
	{
		// Bought while no shop listened, e.g. the game was closed before the consume.
		GoogleIAB.MarkPaid("c1_hp_2");
		// The purchase exists before any shop listens. Starting the shop consumes it once for 10
		// health, and the later inventory query adds nothing.
		GoogleIAB.purchaseProduct("c1_hp_2");
		Shop();
		Assert.Equal(10, GameSettings.health);

		GoogleIAB.queryInventory(new[] { "c1_hp_2" });
		Assert.Equal(10, GameSettings.health);
		Assert.Equal(new[] { "store.dont_buy_for", "store.buy_health" }, SentEvents());
	}

	[Fact]
	public void PricesComeFromTheEntryTier()
	{
		// No frame runs here; AddToSkuArray fills skusArray straight from the version dictionary.
		ShopController shop = Make<ShopController>();
		shop.AddToSkuArray(ShopDictionaries.shopDictionary_ForCurrentVersion);
		Assert.Equal("47.99$", shop.skusArray.Single(s => s.productId == "c1_gold_vault").price);

		bool bought = false;
		// Price returns the given value without calling the action when its flag is true; when
		// false, it returns 0 and calls the action.
		Assert.Equal(1.5f, ShopController.Price(true, 1.5f, 2f, () => bought = true));
		Assert.False(bought);
		Assert.Equal(0f, ShopController.Price(false, 1.5f, 2f, () => bought = true));
		Assert.True(bought);
	}
}

public class StoreTests : GameTest
{
	readonly MainMenuControler menu;
	readonly MorePacks packs;

	public StoreTests() : base("MainMenu")
	{
		Make<DebugManager>();
		Make<SWRVE_EventsManager>();
		Make<MainMenuCameraManager>();
		menu = Make<MainMenuControler>();
		menu.view = new GameObject("View").transform;
		// Menus 0, 5 and 6 sit at y equal to their id; 5 is Stores and 6 BoosterPacksMenu.
		menu.menus = new[] { Menu(0), menu.Stores = Menu(5), menu.BoosterPacksMenu = Menu(6) };
		packs = Make<MorePacks>();
		packs.MoreGold = new GameObject("Gold");
		packs.MoreHealth = new GameObject("Health");
		packs.MoreSmartestDeals = new GameObject("Deals");
	}

	static MenuCamera Menu(int id)
	{
		MenuCamera camera = Make<MenuCamera>();
		camera.id = id;
		camera.transform.position = Vector3.up * id;
		return camera;
	}

	static T Button<T>() where T : MenuButton
	{
		T button = Make<T>();
		button.gameObject.AddComponent<BoxCollider>();
		return button;
	}

	static int CurrentMenu => SingletonBehaviour<MainMenuCameraManager>.instance.current_MenuCamera_id;

	[Fact]
	public void StoresSetOnlyTheirFlagAndBackReturns()
	{
		GameObject buy = Make<Buy>().gameObject;
		// Each opening sends a store event. ShowMoreHealth moves from 6 to 5, sets only the health
		// flag and shows only the health list.
		MorePacks.ShowBoosterPacks(null);
		Assert.Equal(6, CurrentMenu);
		MorePacks.ShowMoreHealth(null);
		Assert.Equal(new[] { false, true, false, false }, Flags);
		Assert.Equal(5, CurrentMenu);
		Assert.Equal(5f, menu.view.position.y);
		Assert.Equal(new[] { false, true, false }, new[] { packs.MoreGold, packs.MoreHealth, packs.MoreSmartestDeals }.Select(p => p.activeSelf));
		Assert.Equal(new[] { "booster_packs", "health_store" }, Swrve.sentEvents.Select(e => e.Value["store"]));

		// Back clears all four flags, hides Buy and returns to menu 6.
		World.Touch(Button<BackButton>().gameObject);
		Assert.Equal(new[] { false, false, false, false }, Flags);
		Assert.False(buy.activeSelf);
		Assert.Equal(6, CurrentMenu);
	}

	/// <summary>
	/// Order is gold, health, booster packs, smartest deals.
	/// </summary>
	static bool[] Flags => new[] { MorePacks.ShopGoldOn, MorePacks.ShopHealthOn, MorePacks.MoreBoosterPacksOn, MorePacks.MoreSmartestDealsOn };

	[Fact]
	public void ArrowsStepTheListAndCameraChangerMovesToItsMenu()
	{
		StoreList list = Make<StoreList>();
		list.entries = new[] { new GameObject("A"), new GameObject("B"), new GameObject("C") };
		ArrowListStore down = Button<ArrowListStore>(), up = Button<ArrowListStore>();
		down.storeList = up.storeList = list;
		down.up = false;
		up.step = 2;
		World.Frame();

		// Down shows B alone; up with a step of 2 then shows C alone.
		World.Touch(down.gameObject);
		Assert.Equal(new[] { false, true, false }, list.entries.Select(e => e.activeSelf));
		World.Touch(up.gameObject);
		Assert.Equal(new[] { false, false, true }, list.entries.Select(e => e.activeSelf));

		CameraChangerAndHide changer = Button<CameraChangerAndHide>();
		changer.toHide = Make<Buy>();
		changer.CameraIndex = 5;
		// The changer hides its target and moves the view to menu 5.
		World.Touch(changer.gameObject);
		Assert.False(changer.toHide.gameObject.activeSelf);
		Assert.Equal(5, CurrentMenu);
		Assert.Equal(5f, menu.view.position.y);
	}
}

public class RunStoreTests : GameTest
{
	/// <summary>
	/// The object stays inactive while fields are set, so Unity defers Awake and OnEnable until
	/// they are filled.
	/// </summary>
	static BackButton Back(bool exit)
	{
		GameObject go = new GameObject("Back");
		go.SetActive(false);
		go.AddComponent<BoxCollider>();
		BackButton back = go.AddComponent<BackButton>();
		back.isExitFromGame = exit;
		back.btnText = go.AddComponent<TextMesh>();
		go.SetActive(true);
		return back;
	}

	[Fact]
	public void GoldAndHealthOpenWindowsAndBackFollowsItsOrder()
	{
		new GameplayScene().Load();
		Make<MorePacks>();
		World.Frame();
		GuiManager gui = SingletonBehaviour<GuiManager>.instance;

		// Opening gold from the end window stores that window as previousWindow. Health then
		// replaces gold, and booster packs leaves both as they are.
		MorePacks.ShowMoreGold(gui.endGameWindow);
		Assert.True(gui.moreGold.activeSelf);
		Assert.Same(gui.endGameWindow, gui.previousWindow);
		MorePacks.ShowMoreHealth(null);
		MorePacks.ShowBoosterPacks(null);
		Assert.Equal(new[] { false, true }, new[] { gui.moreGold.activeSelf, gui.moreHealth.activeSelf });

		BackButton back = Back(false);
		back.backMenu = gui.healtPackUp;
		back.backToGameIfAlive = true;
		// With time paused and backToGameIfAlive set, back closes health and booster packs and
		// resumes time at 1.
		GuiManager.FastPause();
		World.Touch(back.gameObject);
		Assert.False(gui.moreHealth.activeSelf || MorePacks.MoreBoosterPacksOn);
		Assert.Equal(1f, Time.timeScale);

		back.backToGameIfAlive = false;
		World.Touch(back.gameObject);
		Assert.True(gui.healtPackUp.activeSelf);

		// An exit back button labels itself Exit, and Escape then loads the main menu.
		Assert.Equal("Exit", Back(true).btnText.text);
		World.PressKey(KeyCode.Escape);
		World.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
