/*
 * Plays the game's scenes through a test engine the way a player would, then checks scene names,
 * shown texts, active states and saved PlayerPrefs values. Each test starts from a launch of the
 * Logo scene with its own prefs file. Helpers tap objects by sending them messages, touch them
 * with the player, and advance simulated time. Calling Launch again inside a test restarts the app
 * on the same prefs file, so counters such as the review prompt and snoozes carry across launches.
 * Engine state is static, so test parallelization is turned off for the whole assembly.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.Cloud.Analytics;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the start's scenes as the player would: launches, taps, touches and waits.</summary>
public class GameTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for every test, so each test gets its own unique temp file and
	/// no saved value leaks from one test into another.
	/// </summary>
	readonly string prefs = Path.GetTempFileName();

	public GameTests()
	{
		// Invariant culture gives the English memory lines the tests expect; the language theory
		// overrides it after the constructor has run.
		CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		// Every test therefore begins on PreMenu, because three seconds is enough for the logo to
		// hand over.
		Launch();
	}

	/// <summary>
	/// Runs after each test and removes the file the field initializer created.
	/// </summary>
	public void Dispose() => File.Delete(prefs);

	/// <summary>A new launch on this install: the world is new, the saved values stay.</summary>
	void Launch()
	{
		Engine.Reset();
		// The same prefs file is attached after the reset, so values written by earlier launches
		// in this test are read again.
		Engine.UsePrefsFile(prefs);
		Application.LoadLevel("Logo");
		// Three seconds is exactly the handover point: the first test still sees Logo at 2.5 s and
		// PreMenu at 3 s.
		Engine.Run(3f);
	}

	/// <summary>Play from the menu: the level loads, shows its memory line, and the player's tap goes on.</summary>
	static void Play()
	{
		Tap("ButtonPlay", "Click");
		// One frame lets Level load before the Click. Until that Click the clock text stays null,
		// as the memory line test shows.
		Engine.Run(Engine.Frame);
		Tap("Player", "Click");
	}

	/// <summary>
	/// Unlike GameObject.Find, this lookup also returns inactive objects, which is why the tests
	/// can assert that activeSelf is false on its results.
	/// </summary>
	static GameObject Find(string name) => Engine.Named(name);

	static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();

	/// <summary>
	/// The target is looked up with GameObject.Find, so it must be active. The message is sent by
	/// name.
	/// </summary>
	static void Tap(string name, string message)
	{
		GameObject.Find(name).SendMessage(message);
		Engine.Flush();
	}

	static void Touch(string name)
	{
		// The Player is always the one touching. The touched object comes through Find, so it can
		// be looked up even when it is inactive.
		Engine.Touch(GameObject.Find("Player"), Find(name));
		Engine.Flush();
	}

	/// <summary>
	/// The text can be null. The clock shows nothing until the player's first Click.
	/// </summary>
	static string Shown(string name) => Get<TextMesh>(name).text;

	/// <summary>
	/// Stores the start as six separate local-time ints. For example, a start 2 h 15 min back
	/// followed by one second of play leaves 5:44:59 of an 8 h night, which is shown as "5*44".
	/// </summary>
	static void SaveClockStart(DateTime start)
	{
		PlayerPrefs.SetInt("year", start.Year);
		PlayerPrefs.SetInt("month", start.Month);
		PlayerPrefs.SetInt("day", start.Day);
		PlayerPrefs.SetInt("hour", start.Hour);
		PlayerPrefs.SetInt("minute", start.Minute);
		PlayerPrefs.SetInt("second", start.Second);
	}

	/// <summary>The night began eight hours ago: the clock runs out a second into the level.</summary>
	static void RunOutOfTime()
	{
		Play();
		// Written after Play so it replaces whatever start the level saved. A fresh night shows
		// 7*59 one second in, so going back eight hours leaves no time at all.
		SaveClockStart(DateTime.Now.AddHours(-8));
		Engine.Run(1f);
	}

	[Fact]
	public void LaunchFadesTheLogoIntoTheMenuAndAsksForReviewFromTheSecondLaunch()
	{
		Assert.Equal("PreMenu", Application.loadedLevelName);
		// The first launch seeds three snoozes and keeps the review prompt hidden.
		Assert.Equal(3, PlayerPrefs.GetInt("snoozeCount"));
		Assert.False(Find("AskForReview").activeSelf);
		Assert.Equal("YOUR-UNITY-ANALYTICS-PROJECT-ID", UnityAnalytics.projectId);

		Engine.Reset();
		Engine.UsePrefsFile(prefs);
		Application.LoadLevel("Logo");
		// This stops short of the handover to show the logo is still up at 2.5 s.
		Engine.Run(2.5f);
		Assert.Equal("Logo", Application.loadedLevelName);
		Engine.Run(0.5f);
		Assert.Equal("PreMenu", Application.loadedLevelName);
		Assert.True(Find("AskForReview").activeSelf);
	}

	[Fact]
	public void LaterPostponesTheReviewPromptAndNoEndsIt()
	{
		Launch();
		// "later" only hides the prompt until the next launch. "no" hides it for good and opens no
		// page.
		Tap("AskForReview", "later");
		Assert.False(Find("AskForReview").activeSelf);
		Launch();
		Assert.True(Find("AskForReview").activeSelf);
		Tap("AskForReview", "no");
		Launch();
		Assert.False(Find("AskForReview").activeSelf);
		Assert.Null(Reign.MarketingManager.openedURL);
	}

	[Fact]
	public void RateOpensTheReviewPageAndEndsThePrompt()
	{
		Launch();
		// Opening the review page also stops the prompt on every later launch.
		Tap("AskForReview", "rate");
		Assert.Equal("http://studio.example", Reign.MarketingManager.openedURL);
		Launch();
		Assert.False(Find("AskForReview").activeSelf);
	}

	[Fact]
	public void MenuPlaysFadesSoundsTurnsAndComesBackWithAnAd()
	{
		Engine.Run(1f);
		Assert.True(Find("Cube").transform.eulerAngles.y > 0f);
		Tap("Sounds", "soundClick");
		Assert.True(Get<AudioSource>("Sounds").isPlaying);
		Tap("BlackFade", "startFade");
		Engine.Run(20 * Engine.Frame);
		// Twenty frames of fading bring alpha to 1 to three decimal places.
		Assert.Equal(1f, Get<Renderer>("BlackFade").material.color.a, 3);

		Play();
		Assert.Equal("Level", Application.loadedLevelName);
		Ads ads = Get<Ads>("Ad");
		Assert.True(ads.adCached);
		Tap("ToMenuButton", "loadMenu");
		Assert.True(ads.adShown);
		Assert.Equal("LoadMenu", Application.loadedLevelName);

		// A sound value of 1 mutes the click.
		PlayerPrefs.SetInt("sound", 1);
		Tap("Sounds", "soundClick");
		Assert.False(Get<AudioSource>("Sounds").isPlaying);
	}

	[Fact]
	public void PiecesCountOnceOnTheHudHideAndStayHidden()
	{
		Play();
		foreach(string colour in new[] { "Blue", "Green", "Red", "Yellow" })
		{
			Touch(colour + "1");
			// The second touch of the same piece leaves every count at 1.
			Touch(colour + "1");
			Assert.Equal("1/100", Shown("t_hub_" + colour.ToLower()));
			Assert.Equal("1", Get<UnityEngine.UI.Text>("t_" + colour.ToLower()).text);
			Assert.True(Get<ParticleEmitter>(colour + "1").emit);
		}
		Assert.Equal("HUDin", Get<Animation>("t_blue").lastPlayed);
		// Only the first colour touched plays HUDin. After 1.5 s the HUD plays HUDout and the
		// touched piece is hidden.
		Assert.Null(Get<Animation>("t_green").lastPlayed);
		Engine.Run(1.5f);
		Assert.Equal("HUDout", Get<Animation>("t_blue").lastPlayed);
		Assert.False(Find("Blue1").activeSelf);

		// forceOut sends every colour's HUD out, including those that never played in.
		Tap("HUD", "forceOut");
		Assert.Equal("HUDout", Get<Animation>("t_green").lastPlayed);
		Assert.Equal("HUDout", Get<Animation>("t_yellow").lastPlayed);

		Application.LoadLevel("Level");
		Engine.Run(Engine.Frame);
		// After a reload, the touched piece stays hidden and its count is kept, while untouched
		// pieces stay active.
		Assert.False(Find("Red1").activeSelf);
		Assert.True(Find("Red2").activeSelf);
		Assert.Equal("1/100", Shown("t_hub_red"));
	}

	[Fact]
	public void AHundredPiecesCompleteTheColour()
	{
		Play();
		for(int i = 1; i <= 100; i++)
		{
			Touch("Green" + i);
		}
		// Completing a colour hides only that colour's exit, pushes its hub text to z 5000 and
		// saves its completion flag. After a reload, only that colour's final text appears.
		Assert.False(Find("exitGreen").activeSelf);
		Assert.True(Find("exitBlue").activeSelf);
		Assert.Equal(5000f, Find("t_hub_green").transform.position.z);
		Assert.Equal(1, PlayerPrefs.GetInt("GreenComplete"));

		Application.LoadLevel("Level");
		Engine.Run(Engine.Frame);
		Assert.True(Find("finalTextGreen").activeSelf);
		Assert.False(Find("finalTextBlue").activeSelf);
	}

	[Fact]
	public void ClockCountsDownFromTheSavedStart()
	{
		Play();
		Engine.Run(1f);
		Assert.Equal("7*59", Shown("t_time"));

		SaveClockStart(DateTime.Now.AddHours(-2).AddMinutes(-15));
		Application.LoadLevel("Level");
		Engine.Run(Engine.Frame);
		Tap("Player", "Click");
		Engine.Run(1f);
		Assert.Equal("5*44", Shown("t_time"));

		// A start 26 h back is far beyond the night, so the clock expires.
		SaveClockStart(DateTime.Now.AddDays(-1).AddHours(-2));
		Application.LoadLevel("Level");
		Engine.Run(Engine.Frame);
		Tap("Player", "Click");
		Engine.Run(1f);
		Assert.Equal(1, PlayerPrefs.GetInt("TimeExpired"));
	}

	[Fact]
	public void TheAlarmStopsTheNightLocksTheBackButtonAndSnoozes()
	{
		RunOutOfTime();
		Assert.Equal(1, PlayerPrefs.GetInt("TimeExpired"));
		Assert.Equal(1, Get<Animator>("outOfTime0").GetInteger("fade"));
		Assert.Equal("alarm", Get<AudioSource>("t_time").clip.name);
		float x = Find("Player").transform.position.x;
		// During the 2.6 s that follow, the player does not move. By the end the last out-of-time
		// element is up and the back button is gone.
		Engine.Run(2.6f);
		Assert.Equal(x, Find("Player").transform.position.x);
		Assert.True(Find("outOfTime5").activeSelf);
		Assert.Equal("Snooze (3)", Get<UnityEngine.UI.Text>("t_snoozeCount").text);
		Assert.False(Find("BackButton").activeSelf);
		Engine.Run(59f);
		// Even 59 s later, the end fade is still fully transparent.
		Assert.Equal(0f, Get<MeshRenderer>("fadeEndGame").material.color.a);

		Application.LoadLevel("Level");
		Engine.Run(Engine.Frame);
		Tap("Player", "Click");
		Engine.Run(3.1f);
		Assert.True(Find("outOfTime0").activeSelf);

		Engine.Run(2.6f);
		// A snooze costs one of the three and restarts the clock. It shows 0*09 one second in and
		// 0*00 after 600 s more, and then the alarm screen returns.
		Tap("t_time", "snoozeClicked");
		Engine.Run(Engine.Frame);
		Tap("Player", "Click");
		Engine.Run(1f);
		Assert.Equal("0*09", Shown("t_time"));
		Assert.Equal(2, PlayerPrefs.GetInt("snoozeCount"));
		Assert.False(Find("outOfTime0").activeSelf);
		Engine.Run(600f);
		Assert.Equal("0*00", Shown("t_time"));
		Assert.True(Find("outOfTime0").activeSelf);
	}

	[Fact]
	public void WithNoSnoozeLeftTheSnoozeButtonIsDisabled()
	{
		// With no snoozes left, the button stays visible but cannot be pressed.
		PlayerPrefs.SetInt("snoozeCount", 0);
		RunOutOfTime();
		Engine.Run(2.6f);
		Assert.False(Get<UnityEngine.UI.Button>("outOfTime2").interactable);
		Assert.Equal("Snooze (0)", Get<UnityEngine.UI.Text>("t_snoozeCount").text);
	}

	[Fact]
	public void WakingUpResetsTheNight()
	{
		RunOutOfTime();
		// Waking up clears the touched piece's saved flag and the colour count, so the next night
		// starts again at 7*59.
		Touch("Blue7");
		Engine.Run(2.6f);
		Tap("t_time", "wakeUpClicked");
		Assert.Equal("LoadMenu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("TimeExpired"));
		Assert.Equal(0, PlayerPrefs.GetInt("blueCount"));
		Assert.Equal(0, PlayerPrefs.GetInt("Blue7"));

		Play();
		Engine.Run(1f);
		Assert.Equal("7*59", Shown("t_time"));
	}

	[Fact]
	public void PillsAreRefusedUnpaidAndFixTheClockOncePaid()
	{
		RunOutOfTime();
		Engine.Run(2.6f);
		Tap("t_time", "sleepingPillsClicked");
		// Unpaid, the tap saves nothing. Once paid, a reload shows 9*99 and no alarm screen.
		Assert.Equal(0, PlayerPrefs.GetInt("sleepingPills"));

		Get<Billing>("IAP").paid = true;
		Tap("t_time", "sleepingPillsClicked");
		Application.LoadLevel("Level");
		Engine.Run(Engine.Frame);
		Tap("Player", "Click");
		Engine.Run(4f);
		Assert.Equal("9*99", Shown("t_time"));
		Assert.False(Find("outOfTime0").activeSelf);
	}

	[Fact]
	public void MemoryLinesFreezeTheGameUntilTheTapAndComeInTurn()
	{
		Tap("ButtonPlay", "Click");
		Engine.Run(2f);
		Assert.Equal("...every damn night \n I wake up here.", Shown("MemoryLine"));
		// Showing a line moves the saved index on by one.
		Assert.Equal(1, PlayerPrefs.GetInt("textIndex"));
		Assert.Null(Shown("t_time"));
		Tap("Player", "Click");
		Engine.Run(1f);
		Assert.Equal("7*59", Shown("t_time"));

		Tap("MemoryText", "Click");
		Engine.Run(1.1f);
		Assert.Equal("17 years it has been", Shown("MemoryLine"));
		// While a memory line is up, time scale is zero until the player taps.
		Assert.Equal(0f, Time.timeScale);

		// Index 67 shows "..." and the next load wraps back to the first line.
		PlayerPrefs.SetInt("textIndex", 67);
		Application.LoadLevel("Level");
		Engine.Run(Engine.Frame);
		Assert.Equal("...", Shown("MemoryLine"));
		Application.LoadLevel("Level");
		Engine.Run(Engine.Frame);
		Assert.Equal("...every damn night \n I wake up here.", Shown("MemoryLine"));
	}

	[Theory]
	[InlineData("pt-BR", "...toda maldita noite \n eu acordo aqui")]
	[InlineData("es-ES", "cada maldita noche \n me despierto aquí")]
	public void MemoryLinesFollowTheSystemLanguage(string culture, string first)
	{
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		Play();
		Assert.Equal(first, Shown("MemoryLine"));
	}

	[Fact]
	public void TheWallChangesOnceAllowedAndOnItsOwnCalls()
	{
		Play();
		Assert.Equal("wall1", Get<Renderer>("back").material.mainTexture.name);
		// Allowing the change swaps the wall on the next Click only. setPrimary and setSecondary
		// swap it directly and toggle movingBack.
		Tap("MemoryText", "allowBackChange");
		Tap("MemoryText", "Click");
		Engine.Run(1.1f);
		Assert.Equal("wall2", Get<Renderer>("back").material.mainTexture.name);
		Tap("MemoryText", "Click");
		Engine.Run(1.1f);
		Assert.Equal("wall2", Get<Renderer>("back").material.mainTexture.name);

		Tap("back", "setPrimary");
		Assert.Equal("wall1", Get<Renderer>("back").material.mainTexture.name);
		Assert.True(Find("movingBack").activeSelf);
		Tap("back", "setSecondary");
		Assert.Equal("wall2", Get<Renderer>("back").material.mainTexture.name);
		Assert.False(Find("movingBack").activeSelf);
	}

	[Fact]
	public void MemoryTextAlternatesTheBannerEverySecondCall()
	{
		Play();
		Ads ads = Get<Ads>("Ad");
		// Before any Click the banner stays off. After one, the second call shows it and the
		// fourth hides it.
		Tap("MemoryText", "showAd");
		Assert.False(ads.bannerShown);
		Tap("MemoryText", "Click");
		Engine.Run(1.1f);
		Tap("MemoryText", "showAd");
		Tap("MemoryText", "showAd");
		Tap("MemoryText", "showAd");
		Assert.True(ads.bannerShown);
		Tap("MemoryText", "showAd");
		Tap("MemoryText", "showAd");
		Assert.False(ads.bannerShown);
	}

	[Fact]
	public void AColourPathTurnsRealOnceTheColourIsComplete()
	{
		Play();
		for(int i = 1; i <= 100; i++)
		{
			Touch("Red" + i);
		}
		Assert.False(Get<BoxCollider2D>("RedGhostPlatform").enabled);
		// A completed colour's path is enabled 0.3 s after touching ColorPath. Other colours keep
		// the default material and a disabled collider.
		Touch("ColorPath");
		Engine.Run(0.3f);
		Assert.Equal("Red", Get<MeshRenderer>("RedGhostCube").material.name);
		Assert.True(Get<BoxCollider2D>("RedGhostPlatform").enabled);
		Assert.Equal("default", Get<MeshRenderer>("BlueGhostCube").material.name);
		Assert.False(Get<BoxCollider2D>("BlueGhostPlatform").enabled);
		Assert.True(Get<AudioSource>("t_time").isPlaying);
	}

	[Fact]
	public void DoorsAndTheBackButtonMoveThePlayer()
	{
		Play();
		Engine.Run(1f);
		Assert.True(Find("Player").transform.position.x > 4f);
		// The door and the back button each put the player at a fixed point.
		Touch("Door");
		Assert.Equal("(120, 30, 0)", Find("Player").transform.position.ToString());
		Tap("BackButton", "click");
		Assert.Equal("(-36, 45, 0)", Find("Player").transform.position.ToString());
	}

	[Fact]
	public void TheEndStopsTheFallZoomsInAndSendsTheTime()
	{
		Play();
		Engine.Run(1f);
		// The end freezes the player and removes the pause button and the trigger itself. It logs
		// the clock as shown, 7*59, then zooms the camera to z -4.
		Touch("EndGame");
		Assert.True(Get<Rigidbody2D>("Player").isKinematic);
		Assert.Null(GameObject.Find("PauseButton"));
		Assert.Null(GameObject.Find("EndGame"));
		Assert.Equal("timeStat time=7*59", UnityAnalytics.events[0]);
		float x = Find("Player").transform.position.x;
		Engine.Run(3.1f);
		Assert.Equal(x, Find("Player").transform.position.x);
		Assert.Equal(-4f, Find("MainCamera").transform.position.z);

		Touch("Blue1");
		// The second end trigger returns to the menu and clears the counts, including the blue
		// piece just touched.
		Touch("EndGame2");
		Assert.Equal("LoadMenu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("blueCount"));
	}

	[Fact]
	public void TheGravityCubeFollowsTheTiltAndThePlatformBlinks()
	{
		Play();
		// The cube's velocity follows the tilt. The platform is visible at 0.2 s, hidden at 0.35 s
		// and visible again at 0.45 s.
		Input.acceleration = new Vector3(0.6f, -0.6f, 0f);
		Engine.Run(0.2f);
		Assert.Equal(0.7f, Get<Rigidbody>("GravityCube").velocity.x, 3);
		Assert.Equal(-0.7f, Get<Rigidbody>("GravityCube").velocity.y, 3);
		Assert.True(Find("GravityCube").transform.position.x > 0f);
		Assert.True(Get<MeshRenderer>("InvisiblePlatform").enabled);
		Engine.Run(0.15f);
		Assert.False(Get<MeshRenderer>("InvisiblePlatform").enabled);
		Engine.Run(0.1f);
		Assert.True(Get<MeshRenderer>("InvisiblePlatform").enabled);
	}
}
