/*
 * Google Play in-app billing front end, kept alive across scenes as a single instance. Awake
 * subscribes to the billing events and starts the plugin, Start queries the inventory for every
 * catalogue id, and any purchase still owned is consumed. Rewards are granted only when a consume
 * succeeds, through OnConsumeMethods.Consume; a successful purchase records the item, requests the
 * consume and reports revenue. Store prices returned by the query are pushed to the registered
 * shop buttons.
 */
using FenveRia;
using Shop;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

public class ShopController : SingletonBehaviour<ShopController>
{
    /// <summary>
    /// Invoked by OnConsumeMethods.Consume before each reward is performed; it is null when nothing
    /// has subscribed.
    /// </summary>
    public Action OnAnyPurchace;
    /// <summary> This bool is to ensure 
    /// that only one object is created </summary>
    static bool objectCreated = false;
    public bool debugMode;
    public bool forcePromotionAll;

    public List<ShopButton> shopButtons = new List<ShopButton>();
    public List<GoogleSkuInfo> skusArray = new List<GoogleSkuInfo>();

    /// <summary>
    /// Persisted in PlayerPrefs, so it survives restarts; it reads "none" until a purchase or a
    /// debug consume sets it.
    /// </summary>
    public string last_bought_item
    {
        set
        {
            PlayerPrefs.SetString("last_bought_item", value);
        }
        get
        {
            return PlayerPrefs.GetString("last_bought_item", "none");
        }
    }

    delegate float onPurchaceDelegate(bool _bool, float price, Action del);
    /// <summary>
    /// Returns priceAndroid when _returnPrice is true; otherwise it runs del and returns 0, so
    /// priceIOS never affects the result.
    /// </summary>
    public static float Price(bool _returnPrice, float priceAndroid, float priceIOS, Action del)
    {
        if (_returnPrice)
        {
            return priceAndroid;
        }
        else
        {
            del();            
        }
        return 0;
    }

    delegate float FloatDelBool(bool _bool);
    /// <summary>
    /// Builds a GoogleSkuInfo for each catalogue entry from its title and dollar price, with a
    /// fixed currency code and micros string, and appends it to skusArray.
    /// </summary>
    public void AddToSkuArray(Dictionary<string, ShopEntry> dictionary)
    {
        foreach (string key in dictionary.Keys)
        {
            ShopEntry e = dictionary [key];
            
            var item = new Dictionary<string, object>
            {
                {"title", e.title},
                {"price", e.price.dolar},
                {"type", "inapp"},
                {"description", "_"},
                {"productId", key},
                {"price_currency_code","NONE"},
                {"price_amount_micros","0000000000"}
            };

            skusArray.Add(new GoogleSkuInfo(item));
        }
    }

	

	void Awake()
	{
        // The static flag lets only the first instance survive; later copies are destroyed before
        // they reach the event subscriptions, so this class registers each billing handler once.
        if (!objectCreated)
        {
            objectCreated = true;
            instance_ = this;
            DontDestroyOnLoad(gameObject);
            debugMode = DebugManager.instance.shop_debug;
        }
        else
        {
            DestroyImmediate(gameObject);
            return;
        }

        GoogleIABManager.purchaseSucceededEvent += PurchaseSuccesful;
        GoogleIABManager.purchaseFailedEvent += PurchaseFailed;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += GoogleIABpurchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += ConsumePurchaseSucceeded;
        GoogleIABManager.consumePurchaseFailedEvent += GoogleIABconsumePurchaseFailedEvent;
        GoogleIABManager.billingSupportedEvent += GoogleIABillingSupported;
        GoogleIABManager.billingNotSupportedEvent += GoogleIABillingNotSupported;
        GoogleIABManager.queryInventorySucceededEvent += GoogleIABQueryInventorySucceed;
        GoogleIABManager.queryInventoryFailedEvent += GoogleIABQueryInventoryFailed;

        GoogleIAB.setAutoVerifySignatures(true);
        GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
    }

    void Start()
    {
        // Querying every id lets the success handler both refresh prices and consume purchases
        // that were bought but never consumed.
        GoogleIAB.queryInventory(ShopDictionaries.shopDictionary_ForCurrentVersion.Keys.ToArray());
    }

    void GoogleIABillingSupported()
    {
        Debug.Log("GoogleIAB: Billing supported");
    }

    void GoogleIABillingNotSupported(string error)
    {
        Debug.Log("GoogleIAB: Billing not supported => " + error);
    }

    void GoogleIABQueryInventorySucceed(List<GooglePurchase> googlePurchase, List<GoogleSkuInfo> googleSkuInfo)
    {
        Debug.Log("GoogleIAB: Query inventory succeed");
        Debug.Log("Pruchases: " + googlePurchase.Count + " Skuses: " + googleSkuInfo.Count);

        if (googlePurchase.Count > 0)
        {
            List<string> consumeProducts = new List<string>();
            foreach (GooglePurchase gp in googlePurchase)
            {
                // Only purchases in the Purchased state are consumed; each consume that succeeds
                // grants its reward through ConsumePurchaseSucceeded.
                if (gp.purchaseState.Equals(GooglePurchase.GooglePurchaseState.Purchased))
                {
                    consumeProducts.Add(gp.productId);
                }
            }

            if (consumeProducts.Count > 0)
            {
                GoogleIAB.consumeProducts(consumeProducts.ToArray());
            }
        }

        // The store's list replaces any entries added earlier, and UpdatePrices then shows the
        // store's own price strings.
        skusArray = googleSkuInfo;
        UpdatePrices();
    }

    void GoogleIABQueryInventoryFailed(string error)
    {
        Debug.Log("GoogleIAB: Query inventory failed => " + error);
    }

    void GoogleIABconsumePurchaseFailedEvent(string error)
    {
        Debug.Log("GoogleIAB: Consume error: " + error);
    }

    void GoogleIABpurchaseCompleteAwaitingVerificationEvent(string info, string token)
    {
        Debug.Log("GoogleIABpurchaseCompleteAwaitingVerificationEvent");
        Debug.Log(info);
        Debug.Log(token);
    }

    void ConsumePurchaseSucceeded(GooglePurchase trans)
    {
        Debug.Log("Consume succeeded " + trans.productId);
        // Rewards are granted here, so a purchase whose consume fails gives nothing until a later
        // inventory query consumes it.
        OnConsumeMethods.Consume(trans.productId);
    }

    void PurchaseFailed(string error)
    {
        Debug.Log("Purchase failed: " + error);
    }

    void PurchaseSuccesful(GooglePurchase trans)
    {
        string productName = trans.productId;
        this.last_bought_item = productName;
        Debug.Log("Bought: " + trans.productId);
        // Consuming right away lets the same product be bought again and triggers the reward
        // through ConsumePurchaseSucceeded.
        GoogleIAB.consumeProduct(trans.productId);

        GoogleSkuInfo info = skusArray.Find(i => i.productId == productName);

        string priceCurrency = "USD";
        double price_value = (double)ShopDictionaries.shopDictionary_ForCurrentVersion[productName].price.dolar_d;
        if (info.orginalJson.ContainsKey("price_amount_micros"))
        {
            // Micros are millionths of the price: "990000" becomes ".990000" and parses to 0.99,
            // and "4990000" becomes "4.990000". If parsing fails, price_value keeps the catalogue
            // dollar price.
            string priceString = info.orginalJson["price_amount_micros"].ToString();
            priceString = info.orginalJson["price_amount_micros"].ToString().Insert(priceString.Length - 6, ".");
            if (
                double.TryParse(priceString, out price_value)
                )
            {
                priceCurrency = info.priceCurrencyCode;
            }
            priceCurrency = info.priceCurrencyCode;
        }

        string sss = trans.originalJson.ToString();
                
        // A purchase whose original JSON is shorter than five characters gets no revenue
        // reporting.
        if (sss.Length < 5)
        {
            return;
        }

        if (DebugManager.SWRVE_ON && DebugManager.instance.sending_to_swrve_revenueInfo)
        {
            SWRVE_EventsManager.instance.CompletePurchase(productName);
        }

        // The price is parsed a second time here; when this parse fails, TryParse sets price_value
        // to 0.
        string priceString2 = info.orginalJson["price_amount_micros"].ToString();
        priceString2 = info.orginalJson["price_amount_micros"].ToString().Insert(priceString2.Length - 6, ".");
        double.TryParse(priceString2, out price_value);

        MATItem[] items = new MATItem[1];
        items[0].attribute1 = trans.productId;
        items[0].attribute2 = "1";
        items[0].attribute3 = info.price;
        items[0].attribute4 = info.priceAmountMicros;
        // Reports one item with its id, quantity "1", store price string and micros, using the
        // parsed price with "USD" as the currency.
        MATBinding.MeasureActionWithEventItems("YOUR_MAT_EVENT_ID", items, 1, trans.productId.ToString(), price_value, "USD", 0, null, null);
    }

    void UpdatePrices()
    {
        if (shopButtons.Count > 0)
        {
            Debug.Log("Update price");
            foreach (GoogleSkuInfo skuInfo in skusArray)
            {
                // Buttons are matched by shopItem.remoteName against the store id; several buttons
                // may share one product, and all of them are updated.
                ShopButton[] targetButtons = shopButtons.Where(i => i.shopItem.remoteName == skuInfo.productId).ToArray();
                if (targetButtons.Length > 0)
                {
                    foreach (ShopButton targetButton in targetButtons)
                    {
                        targetButton.ChangePrice(skuInfo.price);
                    }
                }
            }
        }
        else
        {
            Debug.Log("Update prices failed, no buttons");
        }
    }

    public void DebugConsume(string productId)
    {
        this.last_bought_item = productId;
        OnConsumeMethods.Consume(productId);
    }

    void OnLevelWasLoaded(int level)
    {
        // Clears the button list on every scene load, because this object survives loads;
        // UpdatePrices logs a failure until buttons are added again.
        shopButtons.Clear();
    }
}
