/*
 * Back button for menus and gameplay windows. On enable it registers itself with GuiManager and
 * relabels itself "Exit" when it leaves the game. A touch clears every MorePacks shop flag that is
 * set. In the main menu it then hides Buy and steps the menu back; in a level it resumes play,
 * loads the main menu scene or returns to backMenu, depending on its flags.
 */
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
		if (SingletonBehaviour<GuiManager>.instance)
		{
			SingletonBehaviour<GuiManager>.instance.SetupBackButton(this);
		}
		if (this.isExitFromGame)
		{
			this.btnText.text = "Exit";
		}
	}

	public override void OnTouch()
	{
		base.OnTouch();
		if (SingletonBehaviour<MorePacks>.instance)
		{
			if (MorePacks.ShopGoldOn)
			{
				MorePacks.ShopGoldOn = false;
			}
			if (MorePacks.ShopHealthOn)
			{
				MorePacks.ShopHealthOn = false;
			}
			if (MorePacks.MoreSmartestDealsOn)
			{
				MorePacks.MoreSmartestDealsOn = false;
			}
			if (MorePacks.MoreBoosterPacksOn)
			{
				MorePacks.MoreBoosterPacksOn = false;
			}
		}
		if (LevelsManager.IsInMainMenu)
		{
			if (Buy.Hide != null)
			{
				Buy.Hide();
			}
			MainMenuControler.instance.Back();
		}
		else
		{
			// The flags are checked in the order backToGame, isExitFromGame, backToGameIfAlive,
			// and the first one that is set wins.
			if (this.backToGame)
			{
				SingletonBehaviour<GuiManager>.instance.ContinueGameplay();
			}
			else
			{
				if (this.isExitFromGame)
				{
					Application.LoadLevel(LevelsManager.MainMenuName);
				}
				else
				{
					// If the player is dead, control falls through to returning to backMenu.
					if (this.backToGameIfAlive && SingletonBehaviour<PlayerManager>.instance.IsAlive)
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
