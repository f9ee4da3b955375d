/*
 * Product catalogue keyed by store product id: the static constructor builds a version-one set and
 * a set shared by all versions, then merges both into shopDictionary_ForCurrentVersion, which the
 * shop uses both to query the store and to perform rewards.
 */
using System.Collections.Generic;
using ExtensionMethods;
using Shop;

namespace Shop
{
	public class ShopDictionaries
	{
		public static Dictionary<string, ShopEntry> shopDictionary_ForCurrentVersion = new Dictionary<string, ShopEntry>();

		private static Dictionary<string, ShopEntry> onPurchaseV1;
		private static Dictionary<string, ShopEntry> onPurchaseAllVersions;

		static ShopDictionaries()
		{
			// Each entry passes an int, a display title, a map of reward names to amounts, and
			// null; every int used in this file is also a key of Tiers.fromIOS.
			onPurchaseV1 = new Dictionary<string, ShopEntry>()
			{
				{
					"c1_pocket_change",
					new ShopEntry(2, "Pocket Change",
						new Dictionary<string, int> {{"gold", 2000}}, null)
				},
				{
					"c1_gold_stack",
					new ShopEntry(3, "Gold Stack",
						new Dictionary<string, int> {{"gold", 3000}}, null)
				},
				{
					"c1_trunk_full_of_gold",
					new ShopEntry(5, "Trunk Full Of Gold",
						new Dictionary<string, int> {{"gold", 5000}}, null)
				},
				{
					"c1_gold_safe",
					new ShopEntry(10, "Gold Safe",
						new Dictionary<string, int> {{"gold", 5000}, {"health", 10}}, null)
				},
				{
					"c1_gold_trailer",
					new ShopEntry(20, "Gold Trailer",
						new Dictionary<string, int> {{"gold",10000}, {"health", 30}, {"mystery", 1}}, null)
				},
				{
					"c1_gold_vault",
					new ShopEntry(48, "Gold Vault",
						new Dictionary<string, int> {{"gold", 5000}, {"health", 100}, {"mystery", 1}}, null)
				}
			};

			// None of these ids repeats one from onPurchaseV1, so no id is merged twice; together
			// the two sets list 13 products.
			onPurchaseAllVersions = new Dictionary<string, ShopEntry>()
			{
				{
					"c1_double_1",
					new ShopEntry(6, "Double Coin",
						new Dictionary<string, int>{{"double coin", 1}}, null)
				},
				{
					"c1_mb",
					new ShopEntry(12, "Mystery Box",
						new Dictionary<string, int>{{"mystery", 1}}, null)
				},
				{
					"c1_smart_deal",
					new ShopEntry(18, "Smart Deal",
						new Dictionary<string, int>{{"mystery", 1}, {"health", 15}, {"double coin", 1}}, null)
				},
				{
					"c1_remove_ads",
					new ShopEntry(4, "Remove Ads From Game",
						new Dictionary<string, int>{{"health", 1}}, null)
				},
				{
					"c1_hp_1",
					new ShopEntry(3, "A Few Lives",
						new Dictionary<string, int>{{"health", 4}}, null)
				},
				{
					"c1_hp_2",
					new ShopEntry(5, "Mini Bonus",
						new Dictionary<string, int>{{"health", 10}}, null)
				},
				{
					"c1_hp_3",
					new ShopEntry(10, "Big Bonus",
						new Dictionary<string, int>{{"health", 25}}, null)
				}
			};

			// The static constructor runs before the first access to any static member, so the
			// merged dictionary is filled before ShopController reads it.
			shopDictionary_ForCurrentVersion.AddRange(onPurchaseAllVersions);
			shopDictionary_ForCurrentVersion.AddRange(onPurchaseV1);
		}
	}
}
