/*
 * A menu button that runs one Facebook share or like action and shows its progress by switching
 * groups of objects and its collider on and off. OnEnable picks the starting look from type, a
 * per-action lock or a saved like flag. OnTouch shows the loading look, sets processing and calls
 * Assignment, which subscribes to the matching static completion event on FacebookController and
 * starts the request. The completion lands in OnProcessingFinished, which unsubscribes and shows
 * either the failed look or the finished look. On success it also calls ConsumeSuccess, which uses
 * up the locks, grants the reward and saves the settings.
 */
using UnityEngine;

public class FBButton : MenuButtonSWRVE {
	
	/// <summary>
	/// The array must not be null, because foreach over a null array throws. An empty array is
	/// fine.
	/// </summary>
	void OnOff(GameObject[] array, bool state)
	{
		foreach(GameObject obj in array)
			obj.SetActive(state);
	}
	
    public enum ShareTypes
    {
        shareNewScore,
        shareApplication,
        shareNewRecord,
		likeApplicationFanpage,
		likeAKFanpage,
		facebooklikepage
    }
	
    /// <summary>
    /// Set per button. It selects the start condition in OnEnable, the request and event in
    /// Assignment and the reward in ConsumeSuccess.
    /// </summary>
    public ShareTypes type = ShareTypes.shareNewScore;
	
	public GameObject[] OnProcessingFinishedStuff;
	public GameObject[] BeforeClickStuff;
	public GameObject[] OnLoadingStuff;
	public GameObject[] OnFaildStuff;
	public GameObject[] OnDisabledStuff;
	
	/// <summary>
	/// Stays true from OnTouch until the completion callback, so a button that is re-enabled while
	/// a request is running goes straight back to the loading look.
	/// </summary>
	public bool processing = false;
	
	public FaceBookIcon icon;
	
	/// <summary>
	/// Created only for shareApplication in OnEnable and consumed on success. While its Available
	/// is false, the button is shown disabled.
	/// </summary>
	private SingleEventPerDay locker_DAY;
	private SingleEvent locker_LIFE;
	
	
	/// <summary>
	/// Runs on every enable to rebuild the look. The separate ifs act like a switch, because only
	/// one can match the single type.
	/// </summary>
	void OnEnable()
	{
		if(processing)
		{
			this.OnLoading();
			return;
		}
		
		
		if(type == ShareTypes.shareApplication)
		{
			Debug.Log("shareApplication");
			// A fresh lock keyed by "share_app" is built on each enable, so its Available value is
			// read anew every time.
			locker_DAY = new SingleEventPerDay("share_app");
			
			if(locker_DAY.Available)
				this.SetupButton();
			else
				OnDisabled();
		}
		
		if(type == ShareTypes.likeAKFanpage)
		{
			Debug.Log("likeApplicationFanpage");
			// A stored flag of 0 means the page has not been liked yet, and any other value shows
			// the button disabled.
			if(GameSettings.ak_fanpage_liked == 0)
			{	
				this.SetupButton();
			}
			else
				OnDisabled ();
		}
		
		if(type == ShareTypes.likeApplicationFanpage)
		{
			Debug.Log("likeApplicationFanpage");
			if(GameSettings.fo_fanpage_liked == 0)
			{	
				this.SetupButton();
			}
			else
			{
				OnDisabled ();
				// Once the fanpage is liked, every enable of this button both disables it and
				// opens the store page.
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
			} 
		}
		
		// These two types only log here, so whatever objects were active before stay as they are.
		if(type == ShareTypes.shareNewScore)
		{
			Debug.Log("shareNewScore");
			
		}
		
		if(type == ShareTypes.facebooklikepage)
		{
			Debug.Log("facebooklikepage");
		}
		
		
		if(type == ShareTypes.shareNewRecord)
		{
			this.SetupButton();
		}
	}
	
	/// <summary>
	/// Called only after a successful request. It consumes any locks that exist, hides the icon,
	/// grants the reward for the type and saves all settings once at the end.
	/// </summary>
	void ConsumeSuccess()
	{
		if(locker_DAY != null)
			locker_DAY.Consume();
		
		if(locker_LIFE != null)
			locker_LIFE.Consume();

		icon.SetStatus(FaceBookIconBehaviourType.HIDE);
		switch(type)
		{
		case ShareTypes.shareApplication:
			// Sharing the app pays a flat 250 cash.
			GameSettings.Cash += 250;
			/* FB Time Event */
			SingletonBehaviour<SWRVE_EventsManager>.instance.TellYourFriends();
			break;
		case ShareTypes.shareNewScore:
			/* FB Time Event */
			SingletonBehaviour<SWRVE_EventsManager>.instance.FbShareScore();
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
			break;
		case ShareTypes.shareNewRecord:
			// A new record pays the current score as cash. For example, a score of 1200 adds 1200.
			GameSettings.Cash += GameSettings.score;	
			/* FB Time Event */
			SingletonBehaviour<SWRVE_EventsManager>.instance.FbShareScore();
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
			break;
		case ShareTypes.likeApplicationFanpage:
			// OnEnable reads this flag the next time it runs, and because it is set the button is
			// then shown disabled.
			GameSettings.fo_fanpage_liked = 1;
			GameSettings.Cash += 250;
			/* FB Time Event */
			SingletonBehaviour<SWRVE_EventsManager>.instance.BecomeAFan();
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
			break;
		case ShareTypes.likeAKFanpage:
			GameSettings.ak_fanpage_liked = 1;
			GameSettings.Cash += 250;
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
			break;
		}
		
		// Saving after the switch stores the cash and the like flags from any case in one write.
		GameSettings.Save();
	}
	
	/// <summary>
	/// This is the final state: only the disabled group shows, and the collider is off so the
	/// button cannot be touched.
	/// </summary>
	void OnDisabled()
	{
		icon.SetStatus(FaceBookIconBehaviourType.HIDE);
		OnOff(OnDisabledStuff,true);
		OnOff(BeforeClickStuff,false);
		OnOff(OnLoadingStuff,false);
		OnOff(OnFaildStuff,false);
		OnOff(OnProcessingFinishedStuff,false);
		GetComponent<BoxCollider>().enabled = false;
	}
	
	/// <summary>
	/// This is the clickable state: the before-click group shows and the collider is on, so OnTouch
	/// can fire.
	/// </summary>
	void SetupButton()
	{
		icon.SetStatus(FaceBookIconBehaviourType.FACEBOOK_ICON);
		OnOff(BeforeClickStuff,true);
		OnOff(OnLoadingStuff,false);
		OnOff(OnFaildStuff,false);
		OnOff(OnProcessingFinishedStuff,false);
		GetComponent<BoxCollider>().enabled = true;
	}
	
	/// <summary>
	/// The collider is off while a request runs, so a second touch cannot start a duplicate
	/// request.
	/// </summary>
	void OnLoading()
	{
		icon.SetStatus(FaceBookIconBehaviourType.LOADING);
		OnOff(BeforeClickStuff,false);
		OnOff(OnLoadingStuff,true);
		OnOff(OnFaildStuff,false);
		OnOff(OnProcessingFinishedStuff,false);
		GetComponent<BoxCollider>().enabled = false;
	}
	
	/// <summary>
	/// The collider stays off after a failure, so the button becomes clickable again only when
	/// OnEnable next calls SetupButton.
	/// </summary>
	void OnFaild()
	{
		icon.SetStatus(FaceBookIconBehaviourType.CRASH);
		OnOff(BeforeClickStuff,false);
		OnOff(OnLoadingStuff,false);
		OnOff(OnFaildStuff,true);
		OnOff(OnProcessingFinishedStuff,false);
		GetComponent<BoxCollider>().enabled = false;
	}
	
	/// <summary>
	/// Unsubscribing first means the static event no longer holds this button, and later requests
	/// do not call it again.
	/// </summary>
	void OnProcessingFinished(bool success)
	{
		processing = false;
		Assignment(false);
		if(!success)
		{
			OnFaild();
			return;
		}
		
		icon.SetStatus(FaceBookIconBehaviourType.HIDE);
		ConsumeSuccess();
		OnOff(BeforeClickStuff,false);
		OnOff(OnLoadingStuff,false);
		OnOff(OnFaildStuff,false);
		OnOff(OnProcessingFinishedStuff,true);
		GetComponent<BoxCollider>().enabled = false;
	}
	
	/// <summary>
	/// The loading look and the processing flag are set before Assignment subscribes to the
	/// completion event and starts the request.
	/// </summary>
	public override void OnTouch ()
	{
		base.OnTouch ();
		
		
		OnLoading();
		processing = true;
		Assignment(true);
	}
	
	void OnDestroy()
	{
		// Removing a handler that was never added does nothing. This call therefore only matters
		// when the object is destroyed with a request still pending.
		Assignment(false);
	}
	
	/// <summary>
	/// Maps type to its static completion event. With add true, it subscribes first and then starts
	/// the request, so the handler is in place before any result is raised. With add false, it only
	/// unsubscribes. Types with no case do nothing in either branch.
	/// </summary>
	void Assignment(bool add)
	{
		if(add)
		{
			switch(type)
			{
			case ShareTypes.shareApplication:
				
				FacebookController.OnShareApplicationCompleted += OnProcessingFinished;
				SingletonBehaviour<FacebookController>.instance.ShareApplication(); break;
			case ShareTypes.shareNewScore:
				FacebookController.OnShareNewScoreCompleted += OnProcessingFinished;
				SingletonBehaviour<FacebookController>.instance.ShareNewScore(); break;
			case ShareTypes.shareNewRecord:
				FacebookController.OnShareNewRecordCompleted += OnProcessingFinished;
				SingletonBehaviour<FacebookController>.instance.ShareNewRecordScore(); break;
			case ShareTypes.likeApplicationFanpage:
				FacebookController.OnLikeApplicationFanpageCompleted += OnProcessingFinished;
				SingletonBehaviour<FacebookController>.instance.LikeApplication(); break;
			case ShareTypes.likeAKFanpage:
				FacebookController.OnLikeAKFanpageCompleted += OnProcessingFinished;
				SingletonBehaviour<FacebookController>.instance.LikeJalvaNix(); break;
			}
		}
		else
		{
			switch(type)
			{
			case ShareTypes.shareApplication:
				FacebookController.OnShareApplicationCompleted -= OnProcessingFinished; break;
			case ShareTypes.shareNewScore:
				FacebookController.OnShareNewScoreCompleted -= OnProcessingFinished; break;
			case ShareTypes.shareNewRecord:
				FacebookController.OnShareNewRecordCompleted -= OnProcessingFinished; break;
			case ShareTypes.likeApplicationFanpage:
				FacebookController.OnLikeApplicationFanpageCompleted -= OnProcessingFinished; break;
			case ShareTypes.likeAKFanpage:
				FacebookController.OnLikeAKFanpageCompleted -= OnProcessingFinished; break;
			}
		}
	}
}
