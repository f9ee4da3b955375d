using UnityEngine;

public class BackButton : MenuButtonSWRVE
{
	public GameObject backMenu;

	public bool backToGame;

	public bool backToGameIfAlive;

	public bool isExitFromGame;

	public TextMesh btnText;

	public MorePacks.StoreType storeType = MorePacks.StoreType.GOLD;

	public bool BackFromStore;

	private void OnEnable()
	{
		// Registration is skipped when no GuiManager instance exists.
		bool flag = SingletonBehaviour<GuiManager>.instance;
		if (flag)
		{
			SingletonBehaviour<GuiManager>.instance.SetupBackButton(this);
		}
		bool flag2 = this.isExitFromGame;
		if (flag2)
		{
			this.btnText.text = "Exit";
		}
	}

	public override void OnTouch()
	{
		base.OnTouch();
		// Clears every MorePacks shop flag before navigating, so no shop stays marked open after
		// going back.
		bool flag = SingletonBehaviour<MorePacks>.instance;
		if (flag)
		{
			bool shopGoldOn = MorePacks.ShopGoldOn;
			if (shopGoldOn)
			{
				MorePacks.ShopGoldOn = false;
			}
			bool shopHealthOn = MorePacks.ShopHealthOn;
			if (shopHealthOn)
			{
				MorePacks.ShopHealthOn = false;
			}
			bool moreSmartestDealsOn = MorePacks.MoreSmartestDealsOn;
			if (moreSmartestDealsOn)
			{
				MorePacks.MoreSmartestDealsOn = false;
			}
			bool moreBoosterPacksOn = MorePacks.MoreBoosterPacksOn;
			if (moreBoosterPacksOn)
			{
				MorePacks.MoreBoosterPacksOn = false;
			}
		}
		bool isInMainMenu = LevelsManager.IsInMainMenu;
		if (isInMainMenu)
		{
			bool flag2 = Buy.Hide != null;
			if (flag2)
			{
				Buy.Hide();
			}
			MainMenuControler.instance.Back();
		}
		else
		{
			// In gameplay, the order is: backToGame, then exit to the main menu, then continue if
			// alive, and otherwise backMenu.
			bool flag3 = this.backToGame;
			if (flag3)
			{
				SingletonBehaviour<GuiManager>.instance.ContinueGameplay();
			}
			else
			{
				bool flag4 = this.isExitFromGame;
				if (flag4)
				{
					Application.LoadLevel(LevelsManager.MainMenuName);
				}
				else
				{
					// IsAlive is read without a null check, so backToGameIfAlive needs a
					// PlayerManager instance.
					bool flag5 = this.backToGameIfAlive && SingletonBehaviour<PlayerManager>.instance.IsAlive;
					if (flag5)
					{
						SingletonBehaviour<GuiManager>.instance.ContinueGameplay();
					}
					else
					{
						SingletonBehaviour<GuiManager>.instance.Back(this.backMenu);
					}
				}
			}
		}
	}
}
