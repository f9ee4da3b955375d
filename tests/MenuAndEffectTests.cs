/*
 * Checks menu scripts and small visual effects: music switching, menu buttons, score and reward
 * displays, licence-plate flips, pop-ups, effects and helpers. Objects are mostly built inactive,
 * given their fields, then activated so Awake sees those fields. Input goes through World.Touch,
 * time through World.Frame and World.Run, and URL, quit and plugin calls are read back from World
 * and the plugin classes. The music builders in MusicTests are shared with the main-menu music
 * test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ExtensionMethods;
using FenveRia;
using UnityEngine;
using Xunit;

public class MusicTests : GameTest
{
	/// <summary>
	/// Builds an audio source marked as level or menu music. It stays inactive until
	/// MusicInLevel.level is set.
	/// </summary>
	internal static AudioSource Source(bool level)
	{
		GameObject go = new GameObject("Music");
		go.SetActive(false);
		AudioSource source = go.AddComponent<AudioSource>();
		go.AddComponent<MusicInLevel>().level = level;
		go.SetActive(true);
		return source;
	}

	/// <summary>
	/// Builds the music toggle. It gets a collider so World.Touch can hit it, and a ButtonSwitcher
	/// whose on and off objects MusicONOFF drives.
	/// </summary>
	internal static ButtonSwitcher Switch()
	{
		GameObject go = new GameObject("MusicButton");
		go.SetActive(false);
		go.AddComponent<BoxCollider>();
		ButtonSwitcher button = go.AddComponent<ButtonSwitcher>();
		button.on = new GameObject("On");
		button.off = new GameObject("Off");
		go.AddComponent<MusicONOFF>().button = button;
		go.SetActive(true);
		return button;
	}

	[Fact]
	public void TouchTurnsLevelMusicOffAndSavesIt()
	{
		AudioSource source = Source(true);
		ButtonSwitcher button = Switch();
		World.Frame();
		Assert.True(button.on.activeSelf);
		Assert.True(source.enabled && !source.mute);

		// Touching the toggle both disables and mutes the level source. The stored value of 0
		// differs from the read's default of 1, which shows the key was written.
		World.Touch(button.gameObject);
		Assert.True(button.off.activeSelf && !button.on.activeSelf);
		Assert.True(!source.enabled && source.mute);
		Assert.Equal(0, PlayerPrefs.GetInt("music", 1));
	}
}

public class MainMenuMusicTests : GameTest
{
	public MainMenuMusicTests() : base("MainMenu")
	{
	}

	[Fact]
	public void OnlyMenuMusicPlaysInTheMainMenu()
	{
		AudioSource level = MusicTests.Source(true), menu = MusicTests.Source(false);
		ButtonSwitcher button = MusicTests.Switch();
		// In the MainMenu level only the menu source plays; the level source is disabled but not
		// muted.
		World.Frame();
		Assert.True(menu.enabled && !menu.mute);
		Assert.True(!level.enabled && !level.mute);

		// Switching off mutes only the menu source, and the level source is left as it was.
		World.Touch(button.gameObject);
		Assert.True(!menu.enabled && menu.mute);
		Assert.True(!level.enabled && !level.mute);
	}
}

public class MenuScreensTests : GameTest
{
	/// <summary>
	/// The collider lets World.Touch hit the button.
	/// </summary>
	static T Button<T>() where T : MenuButton
	{
		T button = Make<T>();
		button.gameObject.AddComponent<BoxCollider>();
		return button;
	}

	static GameObject Hidden(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	[Fact]
	public void ButtonsOpenPagesQuitAndStep()
	{
		ChartButton privacy = Button<ChartButton>();
		privacy.area = "Privacy";
		World.Touch(privacy.gameObject);
		Assert.Equal("http://www.studio.example/Privacy-Policy/", World.OpenedURL);

		MultipleButton all = Button<MultipleButton>();
		// A MultipleButton presses every listed button. The last opened URL is the share link, so
		// the second button ran after the first.
		all.buttons = new MenuButton[] { privacy, Make<TwitterShare>() };
		World.Touch(all.gameObject);
		Assert.StartsWith("https://twitter.com/intent/tweet?text=", World.OpenedURL);
		// Exit requests a quit, and a ChartButton with no area opens the store page.
		all.buttons = new MenuButton[] { Make<ApplicationExit>(), Make<ChartButton>() };
		World.Touch(all.gameObject);
		Assert.Equal("https://play.google.com/store/apps/developer?id=Example+Studio", World.OpenedURL);
		Assert.True(World.QuitRequested);

		Make<SWRVE_EventsManager>();
		TipsList tips = Make<TipsList>();
		tips.tips = new[] { new GameObject("Tip1"), Hidden("Tip2") };
		NextTip next = Button<NextTip>();
		next.SWRVE_NamedEvent = "tips.next";
		// NextTip hides the shown tip and shows the next one. It also sends its named event with
		// extra set to screen_2.
		World.Touch(next.gameObject);
		Assert.True(tips.tips[1].activeSelf && !tips.tips[0].activeSelf);
		Assert.Equal("tips.next", SentEvents()[0]);
		Assert.Equal("screen_2", Swrve.sentEvents[0].Value["extra"]);

		GameObject offer = new GameObject("Offer"), notice = Hidden("Notice");
		Make<Notification>().notices.AddRange(new[] { offer, notice });
		NextNotificationButton dismiss = Button<NextNotificationButton>();
		// With videoAnulledButton set, dismissing moves to the next notice and counts one annulled
		// video.
		dismiss.videoAnulledButton = true;
		World.Touch(dismiss.gameObject);
		Assert.True(notice.activeSelf && !offer.activeSelf);
		Assert.Equal(1, GameSettings.videosAnnuled);
	}

	[Fact]
	public void ScoreAndRewardShowCash()
	{
		GameSettings.NewScore(1200);
		GameObject go = Hidden("Score");
		NotificationScore score = go.AddComponent<NotificationScore>();
		score.cash = go.AddComponent<TextMesh>();
		score.Record_screen = Hidden("Record");
		score.Share_screen = new GameObject("Share");
		go.SetActive(true);
		// A new score of 1200 shows the record screen, hides the share screen and writes the cash
		// text without a separator.
		World.Frame();
		Assert.Equal("1200", score.cash.text);
		Assert.True(score.Record_screen.activeSelf && !score.Share_screen.activeSelf);

		RewardGame reward = Make<RewardGame>();
		reward.text = reward.gameObject.AddComponent<TextMesh>();
		reward.amount = 1500;
		// 1500 cash is paid and shown as 1.500, using a dot as the thousands separator.
		reward.RewardPlayer();
		Assert.Equal("1.500", reward.text.text);
		Assert.Equal(1500, GameSettings.Cash);
	}

	[Fact]
	public void RewardBlankForNoCashOrOnePack()
	{
		RewardGame reward = Make<RewardGame>();
		reward.text = reward.gameObject.AddComponent<TextMesh>();
		// A zero cash amount leaves the text blank. A single health pack is also left blank, while
		// two packs show 2 and bring health to 1 + 2 = 3.
		reward.RewardPlayer();
		Assert.Equal("", reward.text.text);

		reward.type = RewardType.HP;
		reward.amount = 1;
		reward.RewardPlayer();
		Assert.Equal("", reward.text.text);
		reward.amount = 2;
		reward.RewardPlayer();
		Assert.Equal("2", reward.text.text);
		Assert.Equal(3, GameSettings.health);
	}

	[Fact]
	public void NewPlatesFlipInOneByOne()
	{
		Texture first = new Texture2D(1, 1), second = new Texture2D(1, 1);
		LicensePlatesManager.NewLicensePlates.AddRange(new[] { new LicensePlateEntity { texture = first }, new LicensePlateEntity { texture = second } });
		Transform holder = new GameObject("Holder").transform;
		GameObject plate = new GameObject("Plate");
		plate.transform.parent = holder;
		plate.AddComponent<MeshRenderer>();
		plate.AddComponent<NewLicensePlatesArray>();

		// The plate is copied under the holder. Half a second in, the copy shows the first texture
		// and faces -y, and 1.25 s later it faces -z.
		World.Run(0.5f);
		Transform copy = holder.GetChild(1);
		Assert.Same(first, copy.GetComponent<Renderer>().material.mainTexture);
		Assert.True(copy.localRotation * Vector3.forward == new Vector3(0, -1, 0));
		World.Run(1.25f);
		Assert.True(copy.localRotation * Vector3.forward == new Vector3(0, 0, -1));
		// After 0.75 s more the copy shows the second texture, the holder still has two children
		// and the queue is empty.
		World.Run(0.75f);
		Assert.Equal(2, holder.childCount);
		Assert.Same(second, holder.GetChild(1).GetComponent<Renderer>().material.mainTexture);
		Assert.Empty(LicensePlatesManager.NewLicensePlates);
	}

	[Fact]
	public void PopInKeepContainerReportOpens()
	{
		// With time stopped, the pop-up still grows from zero to full scale.
		Time.timeScale = 0;
		GameObject window = Hidden("Window");
		window.AddComponent<MakeButtonMesh>();
		window.AddComponent<ResizeOnEnable>().type = OnEnableChangeType.STRONG_POP_UP;
		window.SetActive(true);
		World.Run(0.1f);
		Assert.True(window.transform.localScale == Vector3.zero);
		World.Run(1f);
		Assert.True(window.transform.localScale == Vector3.one);

		// A second KeepContainerOnLoad destroys itself, and the first survives a level load.
		KeepContainerOnLoad container = Make<KeepContainerOnLoad>();
		Assert.True(Make<KeepContainerOnLoad>() == null);
		Application.LoadLevel("Endless");
		World.Frame();
		Assert.True(container != null);

		UpsightController upsight = Make<UpsightController>();
		World.Frame();
		// The app-open request count is 1 after the pause message and 2 after the resume message.
		World.SendMessage(upsight.gameObject, "OnApplicationPause", true);
		Assert.Equal(1, Upsight.appOpenRequests);
		World.SendMessage(upsight.gameObject, "OnApplicationPause", false);
		Assert.Equal(2, Upsight.appOpenRequests);
	}
}

public class VisualEffectsTests : GameTest
{
	[Fact]
	public void StarsSpinWhilePausedTextsPulse()
	{
		// Time is stopped, yet the stars and the hp icon still move below.
		Time.timeScale = 0;
		Transform star = Make<BlikStar>().transform, starY = Make<BlinkStarY>().transform, hp = Make<RotateHp>().transform;
		TextMesh text = Make<Pulse>().gameObject.AddComponent<TextMesh>();
		Material tint = Make<Pulse2>().gameObject.AddComponent<MeshRenderer>().material;
		Material top = Make<Priority>().gameObject.AddComponent<MeshRenderer>().material;
		Transform list = new GameObject("List").transform;
		for (int i = 0; i < 3; i++)
			new GameObject("Item").transform.parent = list;
		list.gameObject.AddComponent<RandomList>();

		World.Frame();
		// Priority sets render queue 4001. RandomList leaves exactly one of its three children
		// active, at the local origin.
		Assert.Equal(4001, top.renderQueue);
		Transform shown = Assert.Single(Enumerable.Range(0, 3).Select(list.GetChild), c => c.gameObject.activeSelf);
		Assert.True(shown.localPosition == Vector3.zero);

		Vector3 spin = star.localRotation * Vector3.right;
		World.Run(0.5f);
		Assert.False(spin == star.localRotation * Vector3.right);
		// After 0.5 s BlinkStarY has turned 90 degrees on x, RotateHp about 10 on z, and
		// BlikStar's scale lies between 0.25 and 0.75.
		Assert.Equal(90, starY.localRotation.eulerAngles.x, 1);
		Assert.InRange(star.localScale.x, 0.25f, 0.75f);
		Assert.InRange(hp.localRotation.eulerAngles.z, 9.5f, 10.5f);

		// With time running, Pulse's alpha is 0 at 0.25 s and 1 after another 0.5 s, and Pulse2's
		// tint ends fully red and opaque.
		Time.timeScale = 1;
		World.Run(0.25f);
		Assert.Equal(0, text.color.a, 3);
		World.Run(0.5f);
		Assert.Equal(1, text.color.a, 3);
		Color red = tint.GetColor("_TintColor");
		Assert.True(red.r > 0.999f && red.g < 0.001f && red.a > 0.999f);
	}
}

public class HelpersTests : GameTest
{
	[Fact]
	public void FiguresAndLeaderboardKeys()
	{
		// At starting health the distribution is 0.0162, and at health 2 it is 0.0081.
		Assert.Equal(0.0162f, ResourcesManager.HealthPacksDistribution, 5);
		GameSettings.health = 2;
		Assert.Equal(0.0081f, ResourcesManager.HealthPacksDistribution, 5);

		// Each leaderboard type has a configured entry.
		foreach (GameServiceLeaderboards.LeaderboardsType type in Enum.GetValues(typeof(GameServiceLeaderboards.LeaderboardsType)))
			Assert.True(PluginsConfiguration.gpgLeaderboards.ContainsKey(type));
	}

	[Fact]
	public void AddRangeAddsOnlyMissingKeysAndRejectsNull()
	{
		Dictionary<string, int> rewards = new Dictionary<string, int> { { "cash", 1 } };
		// AddRange keeps an existing key's value, so cash stays 1. It adds only missing keys and
		// throws ArgumentNullException on null.
		rewards.AddRange(new Dictionary<string, int> { { "cash", 2 }, { "health", 3 } });
		Assert.Equal(1, rewards["cash"]);
		Assert.Equal(3, rewards["health"]);
		Assert.Throws<ArgumentNullException>(() => rewards.AddRange(null));
	}
}
