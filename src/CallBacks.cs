using System;
using UnityEngine;

/// <summary>
/// Polls PlayerPrefs every frame for reward flags set to "Completed".
/// </summary>
public class CallBacks : MonoBehaviour
{
	private static CallBacks instance;

	/// <summary>
	/// Finds an existing CallBacks or creates one on a new GameObject.
	/// </summary>
	private static void ensureInstance()
	{
		bool flag = CallBacks.instance == null;
		if (flag)
		{
			CallBacks.instance = (UnityEngine.Object.FindObjectOfType(typeof(CallBacks)) as CallBacks);
			bool flag2 = CallBacks.instance == null;
			if (flag2)
			{
				CallBacks.instance = new GameObject("CallBacks").AddComponent<CallBacks>();
			}
		}
	}

	private void Awake()
	{
		// Persists across scene loads so polling never stops.
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
	}

	private void Start()
	{
	}

	private void Update()
	{
		// The else-if chain grants at most one reward per frame. Each flag is reset to "False"
		// before granting, so one completion pays once.
		bool flag = PlayerPrefs.GetString("Nitro") == "Completed";
		if (flag)
		{
			PlayerPrefs.SetString("Nitro", "False");
			Debug.Log("CallBack Nitro");
			SingletonBehaviour<AdColonyListener>.instance.NitroPackListener(true, 100);
		}
		else
		{
			bool flag2 = PlayerPrefs.GetString("Cash") == "Completed";
			if (flag2)
			{
				PlayerPrefs.SetString("Cash", "False");
				Debug.Log("CallBack Cash");
				SingletonBehaviour<AdColonyListener>.instance.CashListener(true, 100);
			}
			else
			{
				bool flag3 = PlayerPrefs.GetString("Health") == "Completed";
				if (flag3)
				{
					PlayerPrefs.SetString("Health", "False");
					SingletonBehaviour<AdColonyListener>.instance.HealthPackListener(true, 1);
				}
				else
				{
					bool flag4 = PlayerPrefs.GetString("Fuel Up") == "Completed";
					if (flag4)
					{
						PlayerPrefs.SetString("Fuel Up", "False");
						// Fuel and shield also call the controller's ad method before granting.
						SingletonBehaviour<AdColonyController>.instance.FuelUpAd();
						SingletonBehaviour<AdColonyListener>.instance.FuelUpListener(true, 100);
					}
					else
					{
						bool flag5 = PlayerPrefs.GetString("Shield Item") == "Completed";
						if (flag5)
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

	public void HealthCallBack()
	{
		SingletonBehaviour<AdColonyController>.instance.HealthPackAd();
	}
}
