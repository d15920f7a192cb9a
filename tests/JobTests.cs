using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ChartboostSDK;
using CyneVik;
using CyneVik.GameConstructor;
using CyneVik.GameConstructor.SettingTypes;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The engine's and the SDKs' stand-ins keep their state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	readonly StringWriter log = new StringWriter();
	readonly GameConstructor prefab;

	// A fresh scene with the GameConstructor prefab registered, the clock past any ad spacing and the log captured.
	public JobTests()
	{
		// Engine.Reset destroys the previous test's objects, but the managers' static Instance
		// fields would still hold them; clearing both lets the first AdManager or
		// YandexMetricaManager a test adds become the one that stays.
		Engine.Reset();
		AdManager.Instance = null;
		YandexMetricaManager.Instance = null;
		Engine.Frame(200f);
		// The log is captured only after the reset and the 200-second frame, and the stub's
		// Debug.Log writes to Console, so the log holds only what the test body prints.
		Console.SetOut(log);
		GameObject gameObject = new GameObject("GameConstructor");
		prefab = gameObject.AddComponent<GameConstructor>();
		// SingletonPrefab loads from this path, and AddAsset drops the prefab from the player
		// loop, so the prefab itself never wakes. Tests set its fields first; the code under test
		// then reads them from an instantiated copy.
		Engine.AddAsset("Prefabs/GameConstructor", gameObject);
	}

	/// <summary>
	/// Adding the manager and running one frame gives it Awake and then Start, and moves the clock
	/// on by one second.
	/// </summary>
	AdManager Ads()
	{
		AdManager ads = new GameObject("AdManager").AddComponent<AdManager>();
		Engine.Frame(1f);
		return ads;
	}

	/// <summary>
	/// Returns the log so far and empties it, so each assertion sees only the output since the
	/// previous call.
	/// </summary>
	string Logged()
	{
		string logged = log.ToString();
		log.GetStringBuilder().Clear();
		return logged;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform);
		return child;
	}

	/// <summary>
	/// Two managers added in the same frame: the first keeps Instance and the second is destroyed,
	/// so it compares equal to null. A third manager, added after Instance is cleared, starts
	/// again: Chartboost must be created only once, the second start logs that it is already
	/// initialised, and Unity Ads is initialised only where supported.
	/// </summary>
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void AdManager_FirstStays_StartInitialisesTheSdksOnce(bool supported)
	{
		prefab.unityAdGameId = "game";
		prefab.chartboostAppId = "app";
		prefab.chartboostAppSign = "sign";
		Advertisement.isSupported = supported;
		AdManager first = new GameObject("AdManager").AddComponent<AdManager>();
		AdManager copy = new GameObject("AdManager").AddComponent<AdManager>();
		Engine.Frame(1f);
		Assert.Same(first, AdManager.Instance);
		AdManager.Instance = null;
		new GameObject("AdManager").AddComponent<AdManager>();
		Engine.Frame(1f);
		string logged = Logged();
		Assert.True(copy == null);
		Assert.Equal(supported, logged.Contains("Unity Ads: initialised with game id game"));
		Assert.Equal(!supported, logged.Contains("Unity ad is not Initialized"));
		Assert.Single(Regex.Matches(logged, "Chartboost: created with app id app and signature sign"));
		Assert.Contains("Chartboost is already Initialized", logged);
		Assert.True(Chartboost.hasInterstitial(CBLocation.Default));
		Assert.True(Chartboost.hasMoreApps(CBLocation.MainMenu));
	}

	/// <summary>
	/// Auto-cache is on after Start, so each of the first two shows caches the interstitial again.
	/// With auto-cache off, the third show uses up the last cached one, the fourth finds none and
	/// gives false, and three shows are logged.
	/// </summary>
	[Fact]
	public void ShowInterstitial_TrueWhileCached()
	{
		AdManager ads = Ads();
		Assert.True(ads.showInterstitial());
		Assert.True(ads.showInterstitial());
		Chartboost.setAutoCacheAds(false);
		Assert.True(ads.showInterstitial());
		Assert.False(ads.showInterstitial());
		Assert.Equal(3, Regex.Matches(Logged(), "Chartboost: show interstitial at Default").Count);
	}

	/// <summary>
	/// Timeline: at 201 s a Unity video is shown; 179 s later a video is refused; at 180 s Unity is
	/// not initialised, so the rewarded video cached by hand is shown. With auto-cache off that
	/// video is gone, so 180 s later the manager falls back to an interstitial.
	/// </summary>
	[Fact]
	public void SkippableVideo_UnityThenChartboostThenInterstitial_180sApart()
	{
		AdManager ads = Ads();
		ads.ShowVideoSkippableOrFull();
		Assert.Contains("Unity Ads: show video: Finished", Logged());
		Engine.Frame(179f);
		ads.ShowVideoSkippableOrFull();
		Assert.Contains("can not show video", Logged());
		Engine.Frame(1f);
		Advertisement.isInitialized = false;
		Chartboost.setAutoCacheAds(false);
		Chartboost.cacheRewardedVideo(CBLocation.Default);
		ads.ShowVideoSkippableOrFull();
		Assert.Contains("Chartboost: show rewarded video at Default", Logged());
		Engine.Frame(180f);
		ads.ShowVideoSkippableOrFull();
		Assert.Contains("Chartboost: show interstitial at Default", Logged());
	}

	/// <summary>
	/// With godmode set in the prefab, no SDK logs any show, and the failure callback isn't called
	/// either.
	/// </summary>
	[Fact]
	public void Godmode_RefusesEveryVideo()
	{
		prefab.godmode = true;
		AdManager ads = Ads();
		bool failed = false;
		ads.ShowVideoSkippableOrFull();
		ads.ShowVideoRewarded();
		ads.ShowVideoRewarded(() => {}, () => failed = true);
		Assert.DoesNotContain(": show", Logged());
		Assert.False(failed);
	}

	/// <summary>
	/// Two rewarded videos in a row are both shown, the first by Unity and the second by
	/// Chartboost. After a skippable video at the same clock time, whose output is discarded, the
	/// next rewarded request prints only the refusal.
	/// </summary>
	[Fact]
	public void RewardedVideo_UnityThenChartboost_RefusedWithinTheSpacing()
	{
		AdManager ads = Ads();
		ads.ShowVideoRewarded();
		Assert.Contains("Unity Ads: show rewardedVideo: Finished", Logged());
		Advertisement.isInitialized = false;
		Chartboost.cacheRewardedVideo(CBLocation.Default);
		ads.ShowVideoRewarded();
		Assert.Contains("Chartboost: show rewarded video at Default", Logged());
		ads.ShowVideoSkippableOrFull();
		Logged();
		ads.ShowVideoRewarded();
		Assert.Equal("can not show video", Logged().Trim());
	}

	/// <summary>
	/// Finished calls only the finished callback, Failed calls only the failed one, and Skipped
	/// calls neither. The second request, made without callbacks, must leave both counts unchanged.
	/// </summary>
	[Theory]
	[InlineData(ShowResult.Finished, 1, 0)]
	[InlineData(ShowResult.Failed, 0, 1)]
	[InlineData(ShowResult.Skipped, 0, 0)]
	public void RewardedVideoWithCallbacks_CallsTheOneForTheOutcome(ShowResult result, int finished, int failed)
	{
		AdManager ads = Ads();
		int finishedCalls = 0, failedCalls = 0;
		Advertisement.nextResult = result;
		ads.ShowVideoRewarded(() => finishedCalls++, () => failedCalls++);
		Assert.Equal((finished, failed), (finishedCalls, failedCalls));
		// A later caller's ad no longer reaches them.
		ads.ShowVideoRewarded();
		Assert.Equal((finished, failed), (finishedCalls, failedCalls));
	}

	/// <summary>
	/// The failure callback runs at once, both when the rewardedVideo placement isn't ready and
	/// when the SDK isn't initialised; a null finished callback is accepted.
	/// </summary>
	[Fact]
	public void RewardedVideoWithCallbacks_WithoutUnityVideo_FailsAtOnce()
	{
		AdManager ads = Ads();
		int failed = 0;
		Advertisement.notReady.Add("rewardedVideo");
		ads.ShowVideoRewarded(null, () => failed++);
		Advertisement.isInitialized = false;
		ads.ShowVideoRewarded(null, () => failed++);
		Assert.Equal(2, failed);
	}

	/// <summary>
	/// The first frame, which wakes the two components, shows nothing. The Escape key, the button
	/// and quitting each show more apps at MainMenu; auto-cache keeps it cached until it is turned
	/// off before the quit. The quit then uses it up, so ShowMoreAppsOrAd falls back to a Unity
	/// video.
	/// </summary>
	[Fact]
	public void MoreAppsOrAd_OnEscapeUiEventAndQuit_ElseVideo()
	{
		AdManager ads = Ads();
		ads.gameObject.AddComponent<ShowAdOnExit>();
		ShowMoreAppsOrAd button = ads.gameObject.AddComponent<ShowMoreAppsOrAd>();
		Engine.Frame(1f);
		Assert.DoesNotContain(": show", Logged());
		Engine.Frame(1f, KeyCode.Escape);
		Assert.Contains("Chartboost: show more apps at MainMenu", Logged());
		button.Show();
		Assert.Contains("Chartboost: show more apps at MainMenu", Logged());
		Chartboost.setAutoCacheAds(false);
		Application.Quit();
		Assert.Contains("Chartboost: show more apps at MainMenu", Logged());
		ads.ShowMoreAppsOrAd();
		Assert.Contains("Unity Ads: show video: Finished", Logged());
	}

	[Fact]
	public void YandexMetricaManager_FirstStays()
	{
		YandexMetricaManager first = new GameObject("Metrica").AddComponent<YandexMetricaManager>();
		YandexMetricaManager copy = new GameObject("Metrica").AddComponent<YandexMetricaManager>();
		Engine.Frame(1f);
		Assert.Same(first, YandexMetricaManager.Instance);
		Assert.True(first != null);
		Assert.True(copy == null);
	}

	/// <summary>
	/// Instance instantiates a copy of the prefab; the stub copies field values, so the title
	/// carries over, and a second call returns the same copy. Once that copy is destroyed it tests
	/// as null, so Instance loads a new copy, which reads godmode from /sdcard/godmode after a
	/// frame.
	/// </summary>
	[Fact]
	public void GameConstructor_LoadedFromItsPrefab_GodmodeWhenTheFileExists()
	{
		prefab.gameTitle = "Title";
		GameConstructor settings = GameConstructor.Instance;
		Assert.NotSame(prefab, settings);
		Assert.Equal("Title", settings.gameTitle);
		Assert.Same(settings, GameConstructor.Instance);
		Engine.Frame(1f);
		Assert.False(settings.godmode);
		// Records whether this test creates /sdcard, so that cleanup removes only the directory it
		// made.
		bool made = !Directory.Exists("/sdcard");
		Directory.CreateDirectory("/sdcard");
		File.WriteAllText("/sdcard/godmode", "");
		try
		{
			UnityEngine.Object.DestroyImmediate(settings.gameObject);
			GameConstructor reloaded = GameConstructor.Instance;
			Engine.Frame(1f);
			Assert.NotSame(settings, reloaded);
			Assert.True(reloaded.godmode);
		}
		finally
		{
			File.Delete("/sdcard/godmode");
			if (made)
				Directory.Delete("/sdcard");
		}
	}

	/// <summary>
	/// The getters read the loaded copy. Because the stub's copy is shallow, GetValue returns the
	/// prefab's very array. GetLevelWorld passes over the Sprite in the world collection and
	/// returns the GameObject, and GetColor on a string field throws.
	/// </summary>
	[Fact]
	public void GameConstructor_SettingsByName()
	{
		GameObject level = new GameObject("Level");
		prefab.gameTitle = "Title";
		prefab.titleColor = MyUtils.HexToColor("#336699");
		prefab.gameBackgrounds = new[] { new Sprite() };
		prefab.world = new UnityObjectCollection { collection = new UnityEngine.Object[] { new Sprite(), level } };
		Assert.Equal("Title", GameConstructor.GetString("gameTitle"));
		Assert.Null(GameConstructor.GetString("countGemsPerAds"));
		Assert.Equal("#336699", MyUtils.ColorToHex(GameConstructor.GetColor("titleColor")));
		Assert.Throws<InvalidCastException>(() => GameConstructor.GetColor("gameTitle"));
		Assert.Same(prefab.gameBackgrounds, GameConstructor.GetValue<Sprite[]>("gameBackgrounds"));
		Assert.Same(level, GameConstructor.GetLevelWorld());
	}

	/// <summary>
	/// One frame runs every settings component: the colour is applied to both Text and
	/// SpriteRenderer, and the image array gives its first element. Twenty random backgrounds
	/// choose among five sprites; if the picks are uniform, the chance that all twenty match is
	/// (1/5)^19, about 5e-14.
	/// </summary>
	[Fact]
	public void SettingsComponents_ApplyTheSettings()
	{
		prefab.gameTitle = "Title";
		prefab.titleColor = MyUtils.HexToColor("#336699");
		prefab.gameBackgrounds = Enumerable.Range(0, 5).Select(i => new Sprite()).ToArray();
		GameObject title = new GameObject("Title");
		Text text = title.AddComponent<Text>();
		title.AddComponent<TextSettingsType>().fieldName = "gameTitle";
		title.AddComponent<ColorSettingsType>().fieldName = "titleColor";
		GameObject block = new GameObject("Block");
		SpriteRenderer spriteRenderer = block.AddComponent<SpriteRenderer>();
		block.AddComponent<ColorSettingsType>().fieldName = "titleColor";
		GameObject icon = new GameObject("Icon");
		Image iconImage = icon.AddComponent<Image>();
		icon.AddComponent<ImageArraySettingsType>().fieldName = "gameBackgrounds";
		Image[] backgrounds = Enumerable.Range(0, 20).Select(i => new GameObject("Background")).Select(background =>
		{
			background.AddComponent<RandomBackground>();
			return background.AddComponent<Image>();
		}).ToArray();
		Engine.Frame(1f);
		Assert.Equal("Title", text.text);
		Assert.Equal(prefab.titleColor, text.color);
		Assert.Equal(prefab.titleColor, spriteRenderer.color);
		Assert.Same(prefab.gameBackgrounds[0], iconImage.sprite);
		Assert.All(backgrounds, background => Assert.Contains(background.sprite, prefab.gameBackgrounds));
		Assert.True(backgrounds.Select(background => background.sprite).Distinct().Count() > 1);
	}

	/// <summary>
	/// GetId gives the Sprite's name, and GetIcon and GetTexture each return the member of their
	/// own type.
	/// </summary>
	[Fact]
	public void UnityObjectCollection_IdIconAndTexture()
	{
		Sprite icon = new Sprite { name = "gems" };
		Texture texture = new Texture();
		UnityObjectCollection pack = new UnityObjectCollection { collection = new UnityEngine.Object[] { icon, texture } };
		UnityObjectCollection other = new UnityObjectCollection { collection = new UnityEngine.Object[] { new Sprite { name = "coins" } } };
		Assert.Equal("gems", pack.GetId());
		Assert.Equal("coins", other.GetId());
		Assert.Same(icon, pack.GetIcon());
		Assert.Same(texture, pack.GetTexture());
	}

	/// <summary>
	/// The alpha is not written, so alpha 10 still gives #FF8000. Parsing accepts lower case and
	/// input without '#' and sets alpha to 255; 128/255 goes back to byte 128. Four hex digits
	/// throw.
	/// </summary>
	[Fact]
	public void MyUtils_HexColours()
	{
		Assert.Equal("#FF8000", MyUtils.ColorToHex(new Color32(255, 128, 0, 10)));
		Assert.Equal(new Color32(255, 128, 0, 255), (Color32)MyUtils.HexToColor("#FF8000"));
		Assert.Equal(new Color32(255, 128, 0, 255), (Color32)MyUtils.HexToColor("ff8000"));
		Assert.Throws<ArgumentOutOfRangeException>(() => MyUtils.HexToColor("#FF80"));
	}

	/// <summary>
	/// Names are matched at any depth, the root included, and inactive objects are skipped.
	/// FindByNameStarts returns Box rather than its child Box 2, and Item 1, nested in Box, before
	/// Item 2, which was added to the root later; with no match it returns null.
	/// </summary>
	[Fact]
	public void MyUtils_FindChildren()
	{
		GameObject root = new GameObject("Root");
		GameObject box = Child(root, "Box");
		Child(box, "Box 2");
		GameObject item = Child(box, "Item 1");
		Child(root, "Item 2");
		Child(root, "Hidden").SetActive(false);
		Assert.Same(root, MyUtils.GetChildGameObject(root, "Root"));
		Assert.Same(item, MyUtils.GetChildGameObject(root, "Item 1"));
		Assert.Null(MyUtils.GetChildGameObject(root, "Hidden"));
		Assert.Same(box.transform, MyUtils.FindByNameStarts(root.transform, "Box"));
		Assert.Same(item.transform, MyUtils.FindByNameStarts(root.transform, "Item"));
		Assert.Null(MyUtils.FindByNameStarts(root.transform, "Gem"));
	}
}
