/*
 * Tests the Facebook share buttons, Google Play Games sign-in, leaderboards and achievements, and
 * the star rating panel. FacebookTests build FBButtons whose state groups are named children.
 * Shown lists the active children and whether the collider takes touches, so each button state
 * compares as a string. Rewards are read from GameSettings.Cash and events from SentEvents.
 * Facebook, FacebookCombo and PlayGameServices keep lists of posts, dialogs, shown boards and
 * unlocked achievements that the tests read.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Board = GameServiceLeaderboards.LeaderboardsType;
using Share = FBButton.ShareTypes;

public class FacebookTests : GameTest
{
	public FacebookTests()
	{
		// The controller shares the event manager's object.
		Make<SWRVE_EventsManager>().gameObject.AddComponent<FacebookController>();
	}

	/// <summary>
	/// Built inactive so every field is set before the button activates and picks its state. Each
	/// state group and icon part is one named child.
	/// </summary>
	static GameObject Button(Share type)
	{
		GameObject go = new GameObject("button");
		go.SetActive(false);
		go.AddComponent<BoxCollider>();
		FBButton b = go.AddComponent<FBButton>();
		b.type = type;
		b.icon = go.AddComponent<FaceBookIcon>();
		b.icon.icon = Child(go, "icon")[0];
		b.icon.loading = Child(go, "wait")[0];
		b.icon.crash = Child(go, "crash")[0];
		b.BeforeClickStuff = Child(go, "before");
		b.OnLoadingStuff = Child(go, "loading");
		b.OnFaildStuff = Child(go, "failed");
		b.OnProcessingFinishedStuff = Child(go, "finished");
		b.OnDisabledStuff = new GameObject[0];
		go.SetActive(true);
		return go;
	}

	static GameObject[] Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return new[] { go };
	}

	/// <summary>
	/// Child names come in child order, with " +touch" added while the collider is enabled; ""
	/// means nothing shown and no touch.
	/// </summary>
	static string Shown(GameObject b)
	{
		Transform t = b.transform;
		return string.Join(" ", Enumerable.Range(0, t.childCount).Select(t.GetChild).Where(c => c.gameObject.activeSelf).Select(c => c.name))
			+ (b.GetComponent<BoxCollider>().enabled ? " +touch" : "");
	}

	/// <summary>
	/// Toggling the active state makes the button choose its state again.
	/// </summary>
	static void Reopen(GameObject b)
	{
		b.SetActive(false);
		b.SetActive(true);
	}

	[Fact]
	public void SharingTheAppPays()
	{
		GameObject button = Button(Share.shareApplication);
		string during = null;
		// Records the button as processing starts: the wait icon and the loading group.
		FacebookController.OnProcessingStart += () => during = Shown(button);
		World.Touch(button);
		Assert.Equal("wait loading", during);
		Assert.Equal(new[] { "apprequests" }, FacebookCombo.dialogs);
		Assert.Equal(250, GameSettings.Cash);
		Assert.Equal(new[] { "social.tell_your_friends" }, SentEvents());
		Assert.Equal("finished", Shown(button));
	}

	[Fact]
	public void ControllerOutlivesLevelsAndPostsTheScreenshot()
	{
		// The first controller survives a level load. One made afterwards is destroyed at once,
		// and the singleton stays the first.
		FacebookController first = SingletonBehaviour<FacebookController>.instance;
		Assert.True(FacebookCombo.isSessionValid());
		Application.LoadLevel("MainMenu");
		World.Frame();
		Assert.True(Make<FacebookController>() == null);
		Assert.Same(first, SingletonBehaviour<FacebookController>.instance);

		// With no screenshot file nothing is posted; a 3-byte file gives one post ending in its
		// size.
		string path = Application.persistentDataPath + "/someScreenshot.png";
		File.Delete(path);
		first.CompleteShareImage();
		File.WriteAllBytes(path, new byte[3]);
		first.CompleteShareImage();
		File.Delete(path);
		Assert.EndsWith("(3 bytes)", Assert.Single(Facebook.instance.posts));
	}

	[Fact]
	public void FailureGrantsNothingAndKeepsTheDailyOffer()
	{
		GameObject button = Button(Share.shareApplication);
		string reopened = null;
		// Even after reopening during processing, the button must still show loading.
		FacebookController.OnProcessingStart += () =>
		{
			Reopen(button);
			reopened = Shown(button);
		};
		Facebook.instance.FailNextRequest("offline");
		World.Touch(button);
		Assert.Equal("wait loading", reopened);
		Assert.Equal("crash failed", Shown(button));
		Assert.Equal(0, GameSettings.Cash);
		Assert.Empty(SentEvents());

		// After the failure the offer is shown and touchable again. After a success, reopening
		// shows nothing and 250 has been paid.
		Reopen(button);
		Assert.Equal("icon before +touch", Shown(button));
		World.Touch(button);
		Reopen(button);
		Assert.Equal("", Shown(button));
		Assert.Equal(250, GameSettings.Cash);
		// the offer is back the next day
		PlayerPrefs.SetString("SingleEventPerDayshare_app", System.DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"));
		Reopen(button);
		Assert.Equal("icon before +touch", Shown(button));
	}

	[Fact]
	public void LikesPayUntilThePageIsLiked()
	{
		GameObject like = Button(Share.likeApplicationFanpage);
		World.Touch(like);
		// One like posts once, pays 250 and then hides the button.
		Assert.StartsWith("POST 409002042541579_", Assert.Single(Facebook.instance.posts));
		Assert.Equal(250, GameSettings.Cash);
		Assert.Equal(new[] { "social.become_a_fan" }, SentEvents());
		Reopen(like);
		Assert.Equal("", Shown(like));
	}

	[Fact]
	public void ScoreSharesPostTheRecordInThePlayersUnit()
	{
		// 40 is shown as 100 km/h (40 * 2.5), and later as 62 mph. Only the first share pays the
		// score of 700.
		GameSettings.speedRecord = 40;
		GameSettings.score = 700;
		World.Touch(Button(Share.shareNewRecord));
		Assert.Contains("My record is: 100 km/h", Facebook.instance.posts[0]);
		Assert.Equal(700, GameSettings.Cash);

		GameSettings.IsKM = false;
		World.Touch(Button(Share.shareNewScore));
		Assert.Contains("My record is: 62 mph", Facebook.instance.posts[1]);
		Assert.Equal(700, GameSettings.Cash);
	}
}

public class PlayGamesTests : GameTest
{
	public PlayGamesTests() : base("MainMenu")
	{
	}

	/// <summary>
	/// One frame lets GameServiceMgr start and try to sign in.
	/// </summary>
	static GameServiceMgr Services()
	{
		Make<DebugManager>();
		Make<SWRVE_EventsManager>();
		GameServiceMgr services = Make<GameServiceMgr>();
		World.Frame();
		return services;
	}

	internal static GameObject Button(MenuButton button)
	{
		button.gameObject.AddComponent<BoxCollider>();
		return button.gameObject;
	}

	static GameObject Leaderboard(Board type)
	{
		GameServiceLeaderboards board = Make<GameServiceLeaderboards>();
		board.type = type;
		return Button(board);
	}

	[Fact]
	public void SignsInAtStartAndShowsTheSpeedBoard()
	{
		// Sign-in is allowed before start, so the start succeeds; the speed board then shows its
		// configured id.
		PlayGameServices.AllowSignIn("player");
		Assert.True(Services().loggedIn);
		World.Touch(Leaderboard(Board.SPEED));
		Assert.Equal(new[] { "YOUR_GPG_LEADERBOARD_SPEED_ID" }, PlayGameServices.shownLeaderboards);
		Assert.Equal(new[] { "leaderboards.speed" }, SentEvents());
	}

	[Fact]
	public void AchievementsSignInAndUnlockOnceOnTheirMenu()
	{
		GameServiceMgr services = Services();
		MainMenuCameraManager menu = Make<MainMenuCameraManager>();
		GameObject button = Button(Make<GameServiceAchievments>());
		// Both are set while signed out, so nothing unlocks yet.
		Achievements.checkAndSet(3);
		Achievements.checkAndSet(21);
		World.Frame();
		Assert.Empty(PlayGameServices.unlockedAchievements);

		PlayGameServices.AllowSignIn("player");
		// The achievements button signs in and sends an event naming the level.
		World.Touch(button);
		Assert.True(services.loggedIn);
		Assert.Equal("MainMenu", Swrve.sentEvents.Single(e => e.Key == "achievements").Value["level"]);

		// On menu 11 the pending achievements unlock within 0.1 s, in the order they were set.
		menu.current_MenuCamera_id = 11;
		World.Run(0.1f);
		Assert.Equal(new[] { 3, 21 }.Select(i => Achievements.ListOfAchievements[i].GoogleHash), PlayGameServices.unlockedAchievements);
	}

	[Fact]
	public void SavedFailureSkipsSignInAtStart()
	{
		// A failed start sign-in is saved, so the next manager skips sign-in at start until
		// Authenticate. After a sign-out, a third manager signs in at start again.
		GameServiceMgr first = Services();
		Assert.False(first.loggedIn || first.authenticating);
		Object.DestroyImmediate(first.gameObject);

		PlayGameServices.AllowSignIn("player");
		GameServiceMgr second = Make<GameServiceMgr>();
		World.Frame();
		Assert.False(PlayGameServices.isSignedIn());
		second.Authenticate();
		Assert.True(second.loggedIn);
		PlayGameServices.signOut();
		Assert.False(second.loggedIn);
		Object.DestroyImmediate(second.gameObject);

		Make<GameServiceMgr>();
		World.Frame();
		Assert.True(PlayGameServices.isSignedIn());
	}

	[Fact]
	public void LeaderboardsSignInFirstAndNeverTwice()
	{
		GameServiceMgr services = Services();
		GameObject speed = Leaderboard(Board.SPEED), score = Leaderboard(Board.SCORE);
		PlayGameServices.AllowSignIn("player");
		// While authenticating, leaderboard touches start no second sign-in.
		services.authenticating = true;
		World.Touch(speed);
		World.Touch(score);
		Assert.False(PlayGameServices.isSignedIn());

		services.authenticating = false;
		// A touch that has to sign in shows no board; only a touch made while signed in shows one.
		World.Touch(score);
		Assert.True(PlayGameServices.isSignedIn());
		PlayGameServices.signOut();
		World.Touch(speed);
		Assert.Empty(PlayGameServices.shownLeaderboards);
		World.Touch(speed);
		Assert.Single(PlayGameServices.shownLeaderboards);
		Assert.Equal("leaderboards.score", SentEvents()[1]);
	}
}

public class RatingTests : GameTest
{
	/// <summary>
	/// Colours tells these two apart by reference.
	/// </summary>
	static readonly Texture2D yellow = new Texture2D(1, 1), black = new Texture2D(1, 1);

	static submitRatings Panel()
	{
		Make<SWRVE_EventsManager>();
		submitRatings submit = Make<submitRatings>();
		PlayGamesTests.Button(submit);
		submit.yellowStarTexture = yellow;
		submit.blackStarTexture = black;
		submit.starsTextures = Enumerable.Range(0, 5).Select(i => Make<MeshRenderer>().gameObject).ToArray();
		return submit;
	}

	static void Give(int stars)
	{
		RecordRatings button = Make<RecordRatings>();
		button.StarsGiven = stars;
		World.Touch(PlayGamesTests.Button(button));
	}

	/// <summary>
	/// Each star becomes Y for yellow, B for black or - for any other texture.
	/// </summary>
	static string Colours(submitRatings submit)
	{
		return string.Concat(submit.starsTextures.Select(s => s.GetComponent<Renderer>().material.mainTexture).Select(t => t == yellow ? 'Y' : t == black ? 'B' : '-'));
	}

	[Fact]
	public void FourStarsOpenTheStorePage()
	{
		submitRatings submit = Panel();
		// Four stars colour four yellow. Submitting opens the Play Store page and marks the game
		// rated.
		Give(4);
		Assert.Equal("YYYYB", Colours(submit));
		World.Touch(submit.gameObject);
		Assert.StartsWith("https://play.google.com/store/apps/details?id=", World.OpenedURL);
		Assert.Equal(new[] { "SubmittedFeedBack" }, SentEvents());
		Assert.Equal(1, PlayerPrefs.GetInt("isRatedGame"));
	}

	[Fact]
	public void StarsFollowTheLastTouchAndThreeStayInGame()
	{
		submitRatings submit = Panel();
		Give(5);
		Assert.Equal("YYYYY", Colours(submit));
		// The last touch replaces the earlier rating. Three stars open no page but still mark the
		// game rated.
		Give(3);
		Assert.Equal("YYYBB", Colours(submit));
		World.Touch(submit.gameObject);
		Assert.Null(World.OpenedURL);
		Assert.Equal(new[] { "ui.gameplay.Rated3StarsOrLess" }, SentEvents());
		Assert.Equal(1, PlayerPrefs.GetInt("isRatedGame"));

		// A hide button loads the main menu on the next frame.
		submitRatings hide = Make<submitRatings>();
		hide.isHideBtn = true;
		World.Touch(PlayGamesTests.Button(hide));
		World.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ListenersFollowThePacksLeft()
	{
		RepairPanel_Listener repair = Make<RepairPanel_Listener>();
		RatingListener rating = Make<RatingListener>();
		rating.id = 2;
		// With no health, show(1) hides repair and shows rating id 2, and show(2) hides it; with 2
		// health both end up shown.
		System.Action<int> show = _Menu_LeveL_EventDispatcher.ShowHandler;
		show(1);
		Assert.False(repair.gameObject.activeSelf);
		Assert.True(rating.gameObject.activeSelf);
		show(2);
		Assert.False(rating.gameObject.activeSelf);

		GameSettings.health = 2;
		show(1);
		show(2);
		Assert.True(repair.gameObject.activeSelf && rating.gameObject.activeSelf);
	}
}
