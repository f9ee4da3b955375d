/*
 * Starts the Upsight plugin with the Android credentials and sends an app-open request at start
 * and whenever the app resumes from pause.
 */
using UnityEngine;
using FenveRia;

public class UpsightController : MonoBehaviour {

	// Use this for initialization
void Awake ()
	{
		Upsight.init(PluginsConfiguration.upsightTokenAndroid,PluginsConfiguration.upsightSecretAndroid , null);
	}


	void Start()
	{
		Upsight.requestAppOpen();
	}
	
	void OnApplicationPause(bool pauseStatus)
	{
		if (!pauseStatus)
			Upsight.requestAppOpen();
	}
}
