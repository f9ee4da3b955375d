/*
 * A singleton that survives scene loads and runs Facebook share and like requests through the
 * plugin, reporting each outcome on a static bool event. Each public request sets processing to
 * true, which raises OnProcessingStart, and then posts through the plugin with a callback. That
 * callback sets processing to false, which raises OnProcessingFinish, and fires the matching
 * completion event with true when no error came back. Sharing the application differs: it opens a
 * dialog, and its result arrives through FacebookManager events that are subscribed only while
 * this object is enabled. Awake keeps the first instance and destroys any later copy.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


public class FacebookController : SingletonBehaviour<FacebookController>
{
    
    /// <summary>
    /// Static, so it stays set across scene loads once the first instance has run Awake. Every
    /// later instance sees it true and destroys itself.
    /// </summary>
    private static bool objectCreated = false;
    
    #region Events
    /// <summary>
    /// Each event starts with an empty handler, so raising it never hits a null delegate even with
    /// no subscribers. This is why the callbacks invoke the events without a null check.
    /// </summary>
    public static event System.Action<bool> OnLikeApplicationFanpageCompleted = (bool succeeded) => { };
    public static event System.Action<bool> OnLikeAKFanpageCompleted = (bool succeeded) => { };
    public static event System.Action<bool> OnShareApplicationCompleted = (bool succeeded) => { };
    public static event System.Action<bool> OnShareNewRecordCompleted = (bool succeeded) => { };
    public static event System.Action<bool> OnShareNewScoreCompleted = (bool succeeded) => { };
    public static event System.Action OnProcessingStart = () => { };
    public static event System.Action OnProcessingFinish = () => { };
    #endregion Events
    
    // Debug Stuff
    public bool showDebug = false;
    
    bool _processing = false;
    /// <summary>
    /// The setter raises the start or finish event on every assignment, even when the value is
    /// unchanged. Setting false twice therefore raises OnProcessingFinish twice.
    /// </summary>
    public bool processing {
        get {
            return _processing;
        }
        set {
            _processing = value;
            if (value) {
                OnProcessingStart();
            } else {
                OnProcessingFinish();
            }
        }
    }
    
    /// <summary>
    /// Asks the plugin for the session state on each read, with nothing cached.
    /// </summary>
    public bool loggedIn {
        get {
            return FacebookCombo.isSessionValid();
        }
    }
    
    // Specific facebook ids, txts and paths
    readonly string appID = "YOUR_FACEBOOK_APP_ID";
    string appRequestMessage = "Play with me!";
    readonly string screenshotFilename = "someScreenshot.png";
    /// <summary>
    /// These ids are the targets of the like graph requests, and the request path is the id
    /// followed by "/likes".
    /// </summary>
    readonly string likeAppContentID = "409002042541579_505530802888702";
    readonly string likeJalvaNixContentID = "89525279570_10152020493309571";
    
    /// <summary>
    /// Messages are dropped unless showDebug is set.
    /// </summary>
    void Log(string msg) {
        if (this.showDebug)
            Debug.Log("Facebook Plugin: " + msg);
    }

    #region " --( Post New Score )-- "
    
    /// <summary>
    /// The post result arrives in ShareNewScoreCallback, which ends processing and raises
    /// OnShareNewScoreCompleted.
    /// </summary>
    public void ShareNewScore() {
        Log("Share Score - start");
        this.processing = true;
        
        string content = "Try to beat my record!!!\n";
        string FaceBookPageAdress = "https://www.game-page.example/";
        
        
        // The stored record is scaled by 2.5 for display, then rounded. For example, a record of
        // 40 gives 2.5 * 40 = 100 km. In miles the scaled value is multiplied by 0.6213712 first,
        // so 100 becomes about 62.1 and rounds to 62.
        if(GameSettings.IsKM)
        {
            Facebook.instance.postMessageWithLink(content + "\nTry to beat me! " +
                GameSettings.KMstring + "\nMy record is: " +
                Mathf.Round(2.5f * GameSettings.speedRecord) + " " +
                GameSettings.KMstring, FaceBookPageAdress,
                "Fast Outlaw",ShareNewScoreCallback);
        }
        else
        {
            
            Facebook.instance.postMessageWithLink(content + "\nTry to beat me!  " +
                GameSettings.MILstring + "\nMy record is: " +
                Mathf.Round((2.5f * GameSettings.speedRecord)*0.6213712f) + " " +
                GameSettings.MILstring, FaceBookPageAdress,
                "Fast Outlaw",ShareNewScoreCallback);
        }
        
    }
    
    /// <summary>
    /// Only a null error counts as success. processing is cleared before the event is raised, so
    /// handlers already see it as false.
    /// </summary>
    void ShareNewScoreCallback(string error, object result) {
        this.processing = false;
        OnShareNewScoreCompleted(error == null);
        
        if (error != null)
            Log("Share Score error: " + error);
        else
            Log("Share Score Succeeded");
    }
    #endregion
    
    #region " --( Post New Record Score )-- "
    
    /// <summary>
    /// Follows the same flow as ShareNewScore with different text, and reports through
    /// ShareNewRecordScoreCallback. For example, a record of 100 gives 2.5 * 100 = 250 km, and in
    /// miles 250 * 0.6213712 is about 155.3, which rounds to 155.
    /// </summary>
    public void ShareNewRecordScore() {
        Log("Share Record Score - start");
        this.processing = true;
        
        string content = "Try to beat my new record!!!\n";
        string FaceBookPageAdress = "https://www.game-page.example/";
        
        
        if(GameSettings.IsKM)
        {
            Facebook.instance.postMessageWithLink(content + "\nTry to beat my new record! " +
                "\nMy record is: " +
                Mathf.Round(2.5f * GameSettings.speedRecord) + " " +
                GameSettings.KMstring, FaceBookPageAdress,
                "Fast Outlaw",ShareNewRecordScoreCallback);
        }
        else
        {
            
            Facebook.instance.postMessageWithLink(content + "\nTry to beat my new rocord! " +
                "\nMy record is: " +
                Mathf.Round((2.5f * GameSettings.speedRecord)*0.6213712f) + " " +
                GameSettings.MILstring, FaceBookPageAdress,
                "Fast Outlaw",ShareNewRecordScoreCallback);
        }
        
    }
    
    /// <summary>
    /// Raises OnShareNewRecordCompleted, but logs the same text as the score share.
    /// </summary>
    void ShareNewRecordScoreCallback(string error, object result) {
        this.processing = false;
        OnShareNewRecordCompleted(error == null);
        
        if (error != null)
            Log("Share Score error: " + error);
        else
            Log("Share Score Succeeded");
    }
    #endregion
    
    #region " --( Share The Application )-- "
    
    // Share The Application
    public void ShareApplication() {
        Log("Share Application - start");
        this.processing = true;
        
        // Prepare params for Share Application Dialog
        Dictionary<string,string> options = new Dictionary<string, string> { 
            { "app_id", appID },
            { "message", appRequestMessage }
        };
        
        // No callback is passed here. The result comes from the dialog events handled below, which
        // are subscribed only between OnEnable and OnDisable.
        FacebookCombo.showDialog("apprequests",options);
    }
    
    
    /// <summary>
    /// Any success of the share dialog clears processing and reports true on
    /// OnShareApplicationCompleted.
    /// </summary>
    void OnShareApplicationDialogSucceededEvent(Dictionary<string, object> result) {
        Log("Share Succeeded");
        processing = false;
        OnShareApplicationCompleted(true);
    }
    
    
    /// <summary>
    /// A dialog failure clears processing and reports false before logging the error.
    /// </summary>
    void OnShareApplicationDialogFailedEvent(Prime31.P31Error error) {
        processing = false;
        OnShareApplicationCompleted(false);
        Log("Share Error: " + error);
    }
    #endregion
    
    #region " --( Like )-- "
    
    
    // Like Application's Fanpage
    public void LikeApplication() {
        Log("Like - Application");
        this.processing = true;

        // A POST to the likes path of the application fanpage id. LikeApplicationFanpageCallback
        // ends processing and raises the result.
        Facebook.instance.graphRequest(this.likeAppContentID + "/likes", Prime31.HTTPVerb.POST, LikeApplicationFanpageCallback);
    }
    
    // Like AK Fanpage
    public void LikeJalvaNix() {
        Log("Like - JalvaNix");
        this.processing = true;
        
        // Uses the same request as LikeApplication with the other id. Its result goes to
        // OnLikeAKFanpageCompleted.
        Facebook.instance.graphRequest(this.likeJalvaNixContentID + "/likes", Prime31.HTTPVerb.POST, LikeAKFanpageCallback);
    }
    
    void LikeApplicationFanpageCallback(string error, object result) {
        processing = false;
        OnLikeApplicationFanpageCompleted(error == null);
        
        if (error != null)
            Log("Like Error: " + error);
        else
            Log("Like Succeeded");
    }
    
    void LikeAKFanpageCallback(string error, object result) {
        processing = false;
        OnLikeAKFanpageCompleted(error == null);
        
        if (error != null)
            Log("Like Error: " + error);
        else
            Log("Like Succeeded");
    }
    #endregion
    
    #region " --( ShareImage )-- "
    
    // Share Image
    public void CompleteShareImage() {
        Log("Share Image - start");
        this.processing = true;

        // The screenshot is expected under persistentDataPath with the fixed file name.
        string path = Application.persistentDataPath + "/" + screenshotFilename;

        // If the screenshot file is missing, nothing is posted and processing ends at once.
        if (System.IO.File.Exists(path)) {
            byte[] imageData = System.IO.File.ReadAllBytes(path);
            Facebook.instance.postImage(imageData, "This is my car in Fast Outlaw game. www.game-page.example", ShareImageCallback);
        }
        else
            this.processing = false;
    }
    
    /// <summary>
    /// Clears processing whatever the outcome. Unlike the other callbacks, it raises no completion
    /// event, so only the log records the result.
    /// </summary>
    void ShareImageCallback(string error, object image) {
        processing = false;
        if (error != null)
            Log("Share Image Error: " + error);
        else
            Log("Share Image Succeeded");
    }
    #endregion
    
    #region " --( Subscriptions )-- "
    
    /// <summary>
    /// Subscribes to the plugin's login, reauthorization and share dialog events. OnDisable removes
    /// the same handlers, so the static events stop calling this controller while it is disabled.
    /// </summary>
    void OnEnable()
    {
        FacebookManager.sessionOpenedEvent += OnLoginSucceeded;
        FacebookManager.loginFailedEvent += OnLoginFailed;
        FacebookManager.reauthorizationSucceededEvent += OnReAuthSucceeded;
        FacebookManager.reauthorizationFailedEvent += OnReAuthFailedEvent;
        
        FacebookManager.shareDialogSucceededEvent += OnShareApplicationDialogSucceededEvent;
        FacebookManager.shareDialogFailedEvent += OnShareApplicationDialogFailedEvent;
    }

    void OnDisable(){
        FacebookManager.sessionOpenedEvent -= OnLoginSucceeded;
        FacebookManager.loginFailedEvent -= OnLoginFailed;
        FacebookManager.reauthorizationSucceededEvent -= OnReAuthSucceeded;
        FacebookManager.reauthorizationFailedEvent -= OnReAuthFailedEvent;
        
        FacebookManager.shareDialogSucceededEvent -= OnShareApplicationDialogSucceededEvent;
        FacebookManager.shareDialogFailedEvent -= OnShareApplicationDialogFailedEvent;
    }
    
    /// <summary>
    /// The login and reauthorization handlers only log, and they leave processing unchanged.
    /// </summary>
    void OnLoginSucceeded() { 
        Log("Login Succeeded");
    }
    
    void OnLoginFailed(Prime31.P31Error error) {
        Log("Login Failed");
    }

    void OnReAuthSucceeded() {
        Log("ReAuthentication Succeeded");
    }

    void OnReAuthFailedEvent(Prime31.P31Error error) {
        Log("ReAuthentication Failed");
    }
    
    #endregion
    
    
    #region Awake

    /// <summary>
    /// The first instance sets instance_, survives scene loads and calls FacebookCombo.init once. A
    /// later instance destroys its whole GameObject, including any other components on it.
    /// </summary>
    public void Awake()
    {
        if (!FacebookController.objectCreated)
        {
            FacebookController.objectCreated = true;
            SingletonBehaviour<FacebookController>.instance_ = this;
            DontDestroyOnLoad(this.gameObject);
            FacebookCombo.init();
        }
        else
        {
            // DestroyImmediate removes the duplicate at once rather than at the end of the frame.
            DestroyImmediate(this.gameObject);
            return;
        }
    }

    #endregion
}
