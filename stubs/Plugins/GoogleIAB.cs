// Stand-in for Prime31 Google billing: not the real plugin; nothing is charged, only test-paid products sell.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase
{
	public enum GooglePurchaseState { Purchased }

	public string productId, originalJson;
	public GooglePurchaseState purchaseState;
}

public class GoogleSkuInfo
{
	public string productId, price, priceCurrencyCode, priceAmountMicros;
	public Dictionary<string, object> orginalJson;

	public GoogleSkuInfo(Dictionary<string, object> dict)
	{
		orginalJson = dict;
		productId = Read("productId");
		price = Read("price");
		priceCurrencyCode = Read("price_currency_code");
		priceAmountMicros = Read("price_amount_micros");
	}

	string Read(string key) => orginalJson?.GetValueOrDefault(key)?.ToString();
}

#pragma warning disable 0414 // events nothing here raises
public static class GoogleIABManager
{
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;

	internal static void RaiseBillingSupported() => billingSupportedEvent?.Invoke();
	internal static void RaiseInventory(List<GooglePurchase> p, List<GoogleSkuInfo> s) => queryInventorySucceededEvent?.Invoke(p, s);
	internal static void RaisePurchase(GooglePurchase p, string error)
	{
		if (p != null) purchaseSucceededEvent?.Invoke(p);
		else purchaseFailedEvent?.Invoke(error);
	}

	internal static void RaiseConsume(GooglePurchase p, string error)
	{
		if (p != null) consumePurchaseSucceededEvent?.Invoke(p);
		else consumePurchaseFailedEvent?.Invoke(error);
	}

	// Test-only: clears the events.
	public static void Reset()
	{
		purchaseSucceededEvent = null;
		purchaseFailedEvent = null;
		purchaseCompleteAwaitingVerificationEvent = null;
		consumePurchaseSucceededEvent = null;
		consumePurchaseFailedEvent = null;
		billingSupportedEvent = null;
		billingNotSupportedEvent = null;
		queryInventorySucceededEvent = null;
		queryInventoryFailedEvent = null;
	}
}

public static class GoogleIAB
{
	static readonly Dictionary<string, GooglePurchase> owned = new();
	static readonly HashSet<string> paid = new();
	static readonly List<GoogleSkuInfo> skuDetails = new();

	public static void setAutoVerifySignatures(bool shouldVerify)
		=> Debug.Log("GoogleIAB: setAutoVerifySignatures " + shouldVerify);

	public static void init(string publicKey)
	{
		Debug.Log("GoogleIAB: init");
		// Billing is reported as supported at once, whatever the key; the real plugin first
		// connects to Google Play and may raise billingNotSupportedEvent.
		GoogleIABManager.RaiseBillingSupported();
	}

	public static void queryInventory(string[] skus)
	{
		var wanted = new HashSet<string>(skus ?? []);
		Debug.Log("GoogleIAB: queryInventory " + string.Join(",", wanted));
		var purchases = owned.Values.Where(p => wanted.Contains(p.productId)).ToList();
		GoogleIABManager.RaiseInventory(purchases, skuDetails.FindAll(s => wanted.Contains(s.productId ?? "")));
	}

	/// <summary>
	/// Answers at once without a purchase screen. A paid product can be bought again while still
	/// owned, which replaces the owned entry, unlike Google Play, which refuses an item already
	/// owned and not consumed.
	/// </summary>
	public static void purchaseProduct(string productId)
	{
		Debug.Log("GoogleIAB: purchaseProduct " + productId);
		GooglePurchase purchase = null;
		if (paid.Contains(productId ?? ""))
		{
			purchase = owned[productId] = new GooglePurchase { productId = productId, purchaseState = GooglePurchase.GooglePurchaseState.Purchased };
			// The JSON has no purchase token, order id or signature, unlike Google Play's purchase
			// data.
			purchase.originalJson = "{\"productId\":\"" + productId + "\",\"purchaseState\":" + (int)purchase.purchaseState + "}";
		}
		GoogleIABManager.RaisePurchase(purchase, productId + ": not paid");
	}

	public static void consumeProduct(string productId)
	{
		Debug.Log("GoogleIAB: consumeProduct " + productId);
		owned.Remove(productId ?? "", out var purchase);
		GoogleIABManager.RaiseConsume(purchase, productId + ": not owned");
	}

	public static void consumeProducts(string[] productIds)
	{
		foreach (var id in productIds ?? []) consumeProduct(id);
	}

	// Test-only: later purchases of this product succeed (until Reset).
	public static void MarkPaid(string productId) => paid.Add(productId);

	// Test-only: SKU details that queryInventory reports.
	public static void AddSkuDetails(GoogleSkuInfo info) => skuDetails.Add(info);

	// Test-only: clears owned, paid and SKU details.
	public static void Reset()
	{
		owned.Clear();
		paid.Clear();
		skuDetails.Clear();
	}
}
