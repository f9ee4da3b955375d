/*
 * Each public method names a Swrve event and goes through Send, which starts from a fresh level
 * payload, adds at most one key and value, and hands the result to NamedEvent. NamedEvent drops
 * the event unless DebugManager.SWRVE_ON is set.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sends the game's analytics events to Swrve while DebugManager.SWRVE_ON is set.
/// </summary>
public class SWRVE_EventsManager : SingletonBehaviour<SWRVE_EventsManager>
{
	public void NamedEvent(string name, Dictionary<string, string> payload)
	{
		if (DebugManager.SWRVE_ON)
			Swrve.NamedEvent(name, payload);
	}

	void Send(string name, string key = null, string value = null)
	{
		Dictionary<string, string> payload = PayloadsAssembler.From_Params(PayloadsType.CURRENT_LEVEL);
		// A null key sends only the level; a key with a null value, such as item null, is still
		// added with null.
		if (key != null)
			payload[key] = value;
		NamedEvent(name, payload);
	}

	public void RepairAfterRoadblock()
	{
		Send("gameplay.repair_after_roadblock");
	}

	public void Send_Dont_Buy_For()
	{
		// The since value comes from PlayerPrefs, so an unset DontBuyFor sends the empty string.
		Send("store.dont_buy_for", "since", PlayerPrefs.GetString("DontBuyFor"));
	}

	public void BuyComboPack()
	{
		Send("store.buy_combo_pack");
	}

	public void BuyGold()
	{
		Send("store.buy_gold");
	}

	public void BuyHealth_HardCurrency(string item)
	{
		Send("store.buy_health", "item", item);
	}

	public void BuyMysteryBox()
	{
		Send("store.buy_mystery_box");
	}

	public void CompletePurchase(string productId)
	{
		Send("store.complete_purchase", "product", productId);
	}

	public void EnterToStore(string store)
	{
		Send("store.enter", "store", store);
	}

	public void TellYourFriends()
	{
		Send("social.tell_your_friends");
	}

	public void FbShareScore()
	{
		Send("social.share_score");
	}

	public void BecomeAFan()
	{
		Send("social.become_a_fan");
	}
}
