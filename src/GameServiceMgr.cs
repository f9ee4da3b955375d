/*
 * A singleton that initializes Play Games services and tracks sign-in state for the menu buttons.
 * Awake loads a saved opt-out flag and hooks the plugin's authentication events. Start then signs
 * in automatically unless that flag is set or the player is already signed in. A failed sign-in
 * sets the flag, so later launches skip the automatic attempt. Only a successful sign-in that the
 * player asked for through Authenticate clears the flag again.
 */
using UnityEngine;

public class GameServiceMgr : SingletonBehaviour<GameServiceMgr> {
	
	static readonly string clientId = "YOUR_GPG_CLIENT_ID";
	
	
	public bool loggedIn = false;
	/// <summary>
	/// True while a sign-in is in flight. The buttons check it to avoid starting a second one.
	/// </summary>
	public bool authenticating = false;
	
	
	
	bool _dontAuthenticateOnStart = false;
	
	/// <summary>
	/// The setter writes 1 or 0 to PlayerPrefs at once. Awake assigns the backing field directly,
	/// so loading the saved value does not write it back.
	/// </summary>
	bool dontAuthenticateOnStart{
		get
			{
				return _dontAuthenticateOnStart;
			}
		set
		{
			_dontAuthenticateOnStart = value;
			PlayerPrefs.SetInt("GPGDontAuthenticate",value ? 1 : 0);
		}
	}
	

	/// <summary>
	/// Set by Authenticate so that a success can tell a player-requested sign-in apart from the
	/// automatic one.
	/// </summary>
	bool userTriedToAuthenticate = false;
	void Awake()
	{
		// Any stored value other than 0 counts as opted out, and a missing key reads as 0.
		_dontAuthenticateOnStart = PlayerPrefs.GetInt("GPGDontAuthenticate",0) == 0  ? false : true;
		
		GPGManager.authenticationFailedEvent += OnAuthenticationFailedEvent;
		GPGManager.authenticationSucceededEvent += OnAuthenticationSucceededEvent;
		GPGManager.userSignedOutEvent += OnUserSignedOut;
		
		PlayGameServices.init(clientId, true, true, true);
	}
	
	void Start()
	{
		AuthenticateOnStart();
	}

	public void AuthenticateOnStart()
	{
		if(!dontAuthenticateOnStart && !PlayGameServices.isSignedIn())
		{
			authenticating = true;
			PlayGameServices.authenticate();
			
			PlayGameServices.setWelcomeBackToastSettings(GPGToastPlacement.Top, 10);
		}
	}
	
	public void Authenticate()
	{
		userTriedToAuthenticate = true;
		authenticating = true;
		PlayGameServices.authenticate();
		PlayGameServices.setWelcomeBackToastSettings(GPGToastPlacement.Top, 10);
	}
	
	void OnAuthenticationFailedEvent(string error)
	{
		if(SingletonBehaviour<DebugManager>.instance.gpgDebug)
			Debug.Log("GPG Authentication Failed: " + error);
		
		authenticating = false;
		dontAuthenticateOnStart = true;
			
	}
	
	void OnAuthenticationSucceededEvent(string userId)
	{		
		
		if(SingletonBehaviour<DebugManager>.instance.gpgDebug)
			Debug.Log("GPG Authentication succeeded");
		
		loggedIn = true;
		authenticating = false;
		if(userTriedToAuthenticate)
		{
			dontAuthenticateOnStart = false;
			userTriedToAuthenticate = false;
		}
	}
	
	void OnUserSignedOut()
	{
		if(SingletonBehaviour<DebugManager>.instance.gpgDebug)
			Debug.Log("GPG user signed out");
		
		loggedIn = false;
	}
	
}
