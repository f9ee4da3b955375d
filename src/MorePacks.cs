/*
 * Opens one of four stores and records which one is open in static flags that the rest of the game
 * can read. TurnOnStore sets those flags. In the main menu it switches the menu camera, or opens
 * booster packs, and shows the matching panel. Elsewhere it opens a gold or health window through
 * GuiManager. Each public Show method opens its store and then reports store entry to the events
 * manager under its own label. Awake finds this object's menu id from a MenuCamera so the
 * dispatcher's show and hide events can be matched against it.
 */
using UnityEngine;

public class MorePacks : SingletonBehaviour<MorePacks> 
{
	public int id;

	/// <summary>
	/// The four static flags are set together by TurnOnStore, so at most one of them is true after
	/// any call.
	/// </summary>
	public static bool ShopGoldOn = false;
	public static bool ShopHealthOn = false;
	public static bool MoreBoosterPacksOn = false;
    public static bool MoreSmartestDealsOn = false;

	public enum StoreType { HEALTH = 0, GOLD = 1, BOOSTER_PACKS = 2, SMARTEST_DEALS = 3 }

	public GameObject MoreGold;
    public GameObject MoreHealth;
    public GameObject MoreSmartestDeals;
	public StoreList goldList;
	public ChangeMenu_ByActive[] back;

	/// <summary>
	/// Subscribes to the menu dispatcher's show and hide events; OnDestroy removes the same
	/// handlers.
	/// </summary>
	private MorePacks()
	{
		_Menu_LeveL_EventDispatcher.ShowHandler += Show;
		_Menu_LeveL_EventDispatcher.HideHandler += Hide;
	}

	void Awake()
	{
		// The menu id is looked up only when a main menu controller exists; otherwise id gets
		// -1000.
		if (MainMenuControler.instance)
		{
            GetIdFromCamera();
		}
		else
		{
			id = -1000;
		}
	}

    void OnDestroy()
    {
        _Menu_LeveL_EventDispatcher.ShowHandler -= Show;
        _Menu_LeveL_EventDispatcher.HideHandler -= Hide;
    }

	private static void TurnOnStore(StoreType type, GameObject previousMenu)
	{
		// Each flag compares against a different enum value, so exactly one of them becomes true.
		// Example: GOLD sets ShopGoldOn and clears the other three.
		ShopGoldOn = type == StoreType.GOLD;
		ShopHealthOn = type == StoreType.HEALTH;
        MoreBoosterPacksOn = type == StoreType.BOOSTER_PACKS;
        MoreSmartestDealsOn = type == StoreType.SMARTEST_DEALS;

        if (LevelsManager.IsInMainMenu)
		{
            // Booster packs have their own menu entry; every other store type moves the camera to
            // the Stores menu.
            if (MoreBoosterPacksOn)
            {
                MainMenuControler.instance.BoosterPacks();
            }
            else
            {
                MainMenuControler.instance.ChangeMenuCamera(MainMenuControler.instance.Stores.id, false);
            }
            // Each panel is active only when its own flag is set, so opening booster packs hides
            // all three panels.
            SingletonBehaviour<MorePacks>.instance.MoreGold.SetActive(ShopGoldOn);
            SingletonBehaviour<MorePacks>.instance.MoreHealth.SetActive(ShopHealthOn);
            SingletonBehaviour<MorePacks>.instance.MoreSmartestDeals.SetActive(MoreSmartestDealsOn);
        }
		else
		{
			// Outside the main menu only GOLD and HEALTH open a window; the other two types only
			// set the flags.
			switch (type)
			{
				case StoreType.GOLD:
					SingletonBehaviour<GuiManager>.instance.OpenWindow(SingletonBehaviour<GuiManager>.instance.moreGold, previousMenu);
					break;
                case StoreType.HEALTH:
					SingletonBehaviour<GuiManager>.instance.OpenWindow(SingletonBehaviour<GuiManager>.instance.moreHealth, previousMenu);
					break;
			}
		}
	}

	void Start()
	{
	}

	/// <summary>
	/// The store is opened before the entry event is sent; the three methods below follow the same
	/// order with their own labels.
	/// </summary>
	public static void ShowMoreGold(GameObject previousMenu)
	{
		TurnOnStore(StoreType.GOLD, previousMenu);
		SingletonBehaviour<SWRVE_EventsManager>.instance.EnterToStore("gold_store");
	}

	public static void ShowMoreHealth(GameObject previousMenu)
	{
		TurnOnStore(StoreType.HEALTH, previousMenu);
		SingletonBehaviour<SWRVE_EventsManager>.instance.EnterToStore("health_store");
	}

    public static void ShowBoosterPacks(GameObject previousMenu)
    {
        TurnOnStore(StoreType.BOOSTER_PACKS, previousMenu);
        SingletonBehaviour<SWRVE_EventsManager>.instance.EnterToStore("booster_packs");        
    }

    public static void ShowSmartestDeals(GameObject previousMenu)
    {
        TurnOnStore(StoreType.SMARTEST_DEALS, previousMenu);
        SingletonBehaviour<SWRVE_EventsManager>.instance.EnterToStore("smartest_deals");
    }

	/// <summary>
	/// Takes the id from a MenuCamera on this object, or else from the nearest ancestor that has
	/// one. If neither has one, id keeps its current value.
	/// </summary>
	protected void GetIdFromCamera()
	{
		if (GetComponent<MenuCamera>())
		{
			id = GetComponent<MenuCamera>().id;
			return;
		}

		Transform currentTransform = this.transform;

		// The walk ends at the first ancestor with a MenuCamera, or when the root is reached.
		while (true)
		{
			if (currentTransform.parent)
				currentTransform = currentTransform.parent;
			else
				return;

			if (currentTransform.GetComponent<MenuCamera>())
			{ 
				id = currentTransform.GetComponent<MenuCamera>().id;
				return;
			}

		}
	}

	/** Show event handler */
	private void Show(int _id)
	{
		if (id == _id)
		{
		}
	}

	/** Hide event handler */
	private void Hide(int _id)
	{
		if (id == _id)
		{

		}
	}
}
