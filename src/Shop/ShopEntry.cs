/*
 * Describes one shop pack: its price tier, title, optional promotion and the amount of each
 * reward, summed at construction from a name-to-amount dictionary. price looks the tier up in
 * Tiers.fromIOS on each read. Perform records the current time in PlayerPrefs, grants the rewards
 * through OnConsumeMethods and sends purchase events.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Shop
{
	public class ShopEntry {
		
		int tier;
		
		int gold;
		int mystery;
		int health;
		int doublecoin;
		
		public string title;
		
		public Promotion promotion;
		
		public class Promotion
		{
			public int promotionDay;
			/// <summary>
			/// Defaults to 5 and 10 when built with the empty constructor. The other constructor
			/// replaces the array with whatever is passed, and passing nothing gives an empty
			/// array.
			/// </summary>
			public int[] promotionIntervals = {5,10};
			
			public Promotion(){}
			public Promotion(int promotionDay,params int[] promotionIntervals)
			{
				this.promotionDay = promotionDay;
				this.promotionIntervals = promotionIntervals;
			}
		}
		
		public ShopEntry(int tier,string title, Dictionary<string,int> rewards,Promotion promotion = null)
		{
			this.tier = tier;
			this.title = title;
			this.promotion = promotion;
			
			gold = 0;
			health = 0;
			mystery = 0;
			doublecoin = 0;
			
			// Only the keys "gold", "mystery", "health" and "double coin" are counted, and other
			// keys are ignored. For example, {gold:500, health:3, gems:9} gives gold 500, health
			// 3, and mystery and double coin 0.
			foreach(string currency in rewards.Keys)
			{
				if(currency == "gold"){
					gold += rewards[currency];
				} else
				if(currency == "mystery"){
					mystery += rewards[currency];
				} else
				if(currency == "health"){
					health += rewards[currency];
				} else
				if(currency == "double coin"){
					doublecoin += rewards[currency];
				}
			}
		}
		
		public int GoldAmount{get{return gold;}}
		public int HealthAmount{get{return health;}}
		public int MysteryAmount{get{return mystery;}}
		public int DoubleCoin{get{return doublecoin;}}
		
	
		public DolarEuro price{get{ return Tiers.fromIOS[tier]; }}
		
		public void Perform()
		{
			// The current local time is stored as DateTime.ToBinary text under "DontBuyFor" before
			// any reward is granted.
			PlayerPrefs.SetString("DontBuyFor",System.DateTime.Now.ToBinary().ToString());
			SingletonBehaviour<SWRVE_EventsManager>.instance.Send_Dont_Buy_For();
			
			// Double coin and the mystery box are granted only when the value is exactly 1. Gold
			// and health are granted for any positive amount, which is passed on.
			if(doublecoin == 1)
				OnConsumeMethods.DoubleCoin();
			if(gold>0)
				OnConsumeMethods.Buy(gold);
			if(mystery == 1)
				OnConsumeMethods.MysteryBox();
			if(health > 0)
				OnConsumeMethods.Health(health);
			
			// A pack with both gold and health sends one combo event instead of the separate ones.
			// For example, gold 500 with health 0 sends only BuyGold.
			if(gold > 0 && health > 0)
				SingletonBehaviour<SWRVE_EventsManager>.instance.BuyComboPack();
			else
			{
				if(gold > 0)
					SingletonBehaviour<SWRVE_EventsManager>.instance.BuyGold();
				if(health > 0)
					SingletonBehaviour<SWRVE_EventsManager>.instance.BuyHealth_HardCurrency(SingletonBehaviour<ShopController>.instance.last_bought_item);
			}
		}
	}	
}
