/*
 * Reward actions that run once a store purchase has been consumed: Consume looks up the product's
 * ShopEntry and performs it, and the static helpers here change and save settings.
 */
using FenveRia;
using Shop;

namespace Shop
{
	public class OnConsumeMethods
	{
		public static void SaveAndTurnOffAdverts()
		{
			GameSettings.IsPaidUser = true;
			GameSettings.saveMyster();
			GameSettings.Save();
		}

		public static void Buy(int cash)
		{
			GameSettings.Cash += cash;

			GameSettings.IsPaidUser = true;

			SaveAndTurnOffAdverts();

			_Menu_LeveL_EventDispatcher.instance.UpdateTotal_Score();
		}

		public static void MysteryBox()
		{
			// The flags are set before saveMyster so the saved data includes them; Buy(100000)
			// then adds the cash and saves again.
			GameSettings.phantom = 1;

			GameSettings.likeASir = 1;
			GameSettings.likeASirON = 1;

			GameSettings.tooth = 1;
			GameSettings.toothON = 1;

			GameSettings.saveMyster();

			SaveAndTurnOffAdverts();

			Buy(100000);
			MainMenu_CarControler.instance.currentCarObject.GetComponent<Parametrs>().MBextrasON();
			SWRVE_Currencies.instance.MysteryBox();
			SWRVE_EventsManager.instance.BuyMysteryBox();
		}

		public static void Consume(string productId)
		{
			if (ShopController.instance.OnAnyPurchace != null)
				ShopController.instance.OnAnyPurchace();

			// An id missing from the dictionary throws KeyNotFoundException here, after
			// OnAnyPurchace has already fired.
			ShopDictionaries.shopDictionary_ForCurrentVersion[productId].Perform();
		}

		public static void Health(int value)
		{
			Keys.Buy(value);
		}

		public static void DoubleCoin()
		{
			GameSettings.doublePack = 1;
			SaveAndTurnOffAdverts();
		}
	}
}
