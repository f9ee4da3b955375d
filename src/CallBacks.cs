/*
 * Persistent helper that polls PlayerPrefs every frame for reward flags set to "Completed" and
 * forwards them to AdColonyListener. At most one flag is handled per frame, in the order Nitro,
 * Cash, Health, Fuel Up, Shield Item. Each flag is reset to "False" before its handler runs, so it
 * fires once. Awake keeps the object alive across scene loads.
 */
using System;
using UnityEngine;

public class CallBacks : MonoBehaviour
{
	private static CallBacks instance;

	/// <summary>
	/// Reuses a CallBacks object already in the scene before creating a new GameObject.
	/// </summary>
	private static void ensureInstance()
	{
		if (CallBacks.instance == null)
		{
			CallBacks.instance = (UnityEngine.Object.FindObjectOfType(typeof(CallBacks)) as CallBacks);
			if (CallBacks.instance == null)
			{
				CallBacks.instance = new GameObject("CallBacks").AddComponent<CallBacks>();
			}
		}
	}

	private void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (PlayerPrefs.GetString("Nitro") == "Completed")
		{
			PlayerPrefs.SetString("Nitro", "False");
			Debug.Log("CallBack Nitro");
			// Passes amount 100, which CheckSucces treats as success outside debug mode.
			SingletonBehaviour<AdColonyListener>.instance.NitroPackListener(true, 100);
		}
		else
		{
			if (PlayerPrefs.GetString("Cash") == "Completed")
			{
				PlayerPrefs.SetString("Cash", "False");
				Debug.Log("CallBack Cash");
				SingletonBehaviour<AdColonyListener>.instance.CashListener(true, 100);
			}
			else
			{
				if (PlayerPrefs.GetString("Health") == "Completed")
				{
					PlayerPrefs.SetString("Health", "False");
					SingletonBehaviour<AdColonyListener>.instance.HealthPackListener(true, 1);
				}
				else
				{
					if (PlayerPrefs.GetString("Fuel Up") == "Completed")
					{
						PlayerPrefs.SetString("Fuel Up", "False");
						// Fuel and shield also call the matching ad method on AdColonyController
						// before the reward handler runs.
						SingletonBehaviour<AdColonyController>.instance.FuelUpAd();
						SingletonBehaviour<AdColonyListener>.instance.FuelUpListener(true, 100);
					}
					else
					{
						if (PlayerPrefs.GetString("Shield Item") == "Completed")
						{
							PlayerPrefs.SetString("Shield Item", "False");
							SingletonBehaviour<AdColonyController>.instance.ShieldItemAd();
							SingletonBehaviour<AdColonyListener>.instance.ShieldItemListener(true, 1);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Asks AdColonyController for the health pack ad.
	/// </summary>
	public void HealthCallBack()
	{
		SingletonBehaviour<AdColonyController>.instance.HealthPackAd();
	}
}
