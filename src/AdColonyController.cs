/*
 * Shows rewarded video ads for five in-game rewards and passes each result to static callbacks
 * that other code subscribes to. Awake hooks the AdColony events and configures the SDK with the
 * application version, the app ID and the five reward zone IDs from PluginsConfiguration. Each
 * public reward method hands a display name and a zone ID to Ad, which either plays that zone's
 * video or raises OnVideoNotAvailable. When the SDK reports a result, OnV4VCResult matches the
 * reported name against fixed strings and invokes the matching callback with the success flag and
 * the amount.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class AdColonyController : SingletonBehaviour<AdColonyController>
{

	private static AdColonyController instance;
    private List<string> loadedAds = new List<string>();

    /// <summary>
    /// These callbacks start as empty lambdas, so they can be invoked without a null check.
    /// Subscribers add handlers with +=, and each handler receives the SDK's success flag and
    /// reward amount.
    /// </summary>
    public static Action<bool, int> OnHealthPackAdWatched = (a, b) => { };
    public static Action<bool, int> OnFuelUpAdWatched = (a, b) => { };
    public static Action<bool, int> OnCashAdWatched = (a, b) => { };
    public static Action<bool, int> OnNitroAdWatched = (a, b) => { };
    public static Action<bool, int> OnShieldAdWatched = (a, b) => { };
    public static Action OnVideoNotAvailable = () => { };

	private static void ensureInstance()
	{
		if (instance == null) {
			instance = UnityEngine.Object.FindObjectOfType(typeof(AdColonyController)) as AdColonyController;
			if (instance == null) {
				instance = new GameObject("AdColonyController").AddComponent<AdColonyController>();
			}
		}
	}

	private void Awake()
	{
        AdColony.OnV4VCResult += OnV4VCResult;
        AdColony.OnVideoFinished += OnVideoFinished;
        AdColony.OnAdAvailabilityChange += OnAvailabilityChange;

        AdColony.Configure(PluginsConfiguration.applicationVersion, PluginsConfiguration.adColonyAppID,
            PluginsConfiguration.adColonyZones["healthPack"],
            PluginsConfiguration.adColonyZones["fuelUp"],
            PluginsConfiguration.adColonyZones["cash"],
            PluginsConfiguration.adColonyZones["nitro"],
            PluginsConfiguration.adColonyZones["shield"]);
    }

    public void FuelUpAd()
    {
        Ad("Fuel Up", PluginsConfiguration.adColonyZones["fuelUp"]);
    }

    public void CashAd()
    {
        // The counter goes up when the cash ad is requested, before Ad checks availability, so it
        // also counts requests for which no video ends up playing.
        GameSettings.watchedVideoForEarnCash++;
        Ad("Cash", PluginsConfiguration.adColonyZones["cash"]);
    }

    public void HealthPackAd()
    {
        Ad("Health Pack", PluginsConfiguration.adColonyZones["healthPack"]);
    }

    public void NitroPackAd()
    {
        Ad("Nitro Pack", PluginsConfiguration.adColonyZones["nitro"]);
    }

    public void ShieldItemAd()
    {
        Ad("Shield Item", PluginsConfiguration.adColonyZones["shield"]);
    }

    public void Ad(string zoneName, string key)
    {

        // With the debug flag on, every request is sent to the "test" zone instead, whatever key
        // was passed in.
        if (SingletonBehaviour<DebugManager>.instance.adColony_debugZone)
        {
            key = PluginsConfiguration.adColonyZones["test"];
        }

        // If the zone has nothing ready, ShowV4VC is not called. OnVideoNotAvailable is raised
        // instead and the display name is logged.
        if (AdColony.IsV4VCAvailable(key))
        {
            AdColony.ShowV4VC(false, key);
        }
        else
        {
            OnVideoNotAvailable();
            Debug.Log("AdColony: Ad for " + zoneName + " Zone not available");
        }
    }

    void OnAvailabilityChange(bool available, string zoneId)
    {
        if (available)
        {
            // Each zone ID that becomes available is appended here. A zone reported twice is added
            // twice, and nothing is removed when a zone stops being available.
            loadedAds.Add(zoneId);
        }
    }

    public void OnV4VCResult(bool success, string name, int amount)
    {
        //HACK: Vai dar ruim quando alguem sacar e mudar o nome da zona na console, por isso nao pode modificar os nomes daqui pra la

        Debug.Log("OnV4VCResult" + success + name + amount);

        // Matching is done on the exact name string the SDK reports. A name that matches none of
        // these branches invokes no callback and is only logged.
        if (name == "Nitro Pack")
            OnNitroAdWatched(success, amount);
        else if (name == "Cash")
            OnCashAdWatched(success, amount);
        else if (name == "Health Pack")
            OnHealthPackAdWatched(success, amount);
        else if (name == "Fuel Up")
            OnFuelUpAdWatched(success, amount);
        else if (name == "Shield Item")
            OnShieldAdWatched(success, amount);
        else if (name == "Test Zone") {
            // A "Test Zone" result goes to all five reward callbacks, so every subscriber receives
            // the debug reward.
            OnShieldAdWatched(success, amount);
            OnFuelUpAdWatched(success, amount);
            OnHealthPackAdWatched(success, amount);
            OnCashAdWatched(success, amount);
            OnNitroAdWatched(success, amount);
        }
        else
            Debug.Log("AdColony watched: WUT?!?");

    }

    void OnVideoFinished(bool adWasShown)
    {

    }

}
