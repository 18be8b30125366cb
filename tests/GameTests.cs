/*
 * Each fact runs against the host program's levels. The constructor points Console output at a
 * buffer, wipes saved prefs, clears the quit flag and loads the first level, so every fact begins
 * on the Play start panel. A fact presses buttons and waits through Host. It then checks values
 * read back from Host.Status's space-separated key=value line, or from the sound, animation and ad
 * lines that have been printed. Each fact assumes that no other fact runs at the same time, since
 * the engine's state is shared.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// The engine stand-in keeps static state: time scale, saved prefs, the active scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads the host program's levels and presses its buttons, as a player would.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Holds everything printed during the fact; Said hands it back and empties it, so each check
	/// sees only the lines printed since the previous call.
	/// </summary>
	private readonly StringWriter said = new StringWriter();

	public GameTests()
	{
		// This must come before Load, so lines printed while the first level is built are caught
		// too.
		Console.SetOut(said);
		PlayerPrefs.DeleteAll();
		// A fact that pressed quit leaves this set, and Host runs no more frames while it is true.
		Application.hasQuit = false;
		Host.Load();
	}

	private static Vector3 HookPosition => Host.Find<HookMove>().transform.position;

	// The status line's values for these keys, joined by spaces.
	private static string Read(params string[] keys) => string.Join(" ", keys.Select(k => Host.Status().Split(' ').First(p => p.StartsWith(k + "=")).Substring(k.Length + 1)));

	/// <summary>
	/// Status prints the hook as x,y@angle with one decimal, so "0.00,-4.50@-14.0" gives -14, and
	/// angles are only known to 0.05 degrees.
	/// </summary>
	private static float Angle() => float.Parse(Read("hook").Split('@')[1], CultureInfo.InvariantCulture);

	private string Said()
	{
		string text = said.ToString();
		said.GetStringBuilder().Clear();
		return text;
	}

	// Waits for the swinging hook to point at angle, throws it and lets it come home.
	private static void ThrowAt(float angle)
	{
		// The loop polls one frame at a time, for at most 300 frames (6 seconds), until the angle
		// is within 0.5 of the target; if that never happens, it throws anyway.
		for (int i = 0; i < 300 && Math.Abs(Angle() - angle) > 0.5f; i++)
		{
			Host.Wait(0.02f);
		}
		Host.Press("throw");
		Host.Wait(1.5f);
	}

	[Fact]
	public void LevelStartsFrozenOnTheStartPanelWithFullTimeTargetAndSavedScore()
	{
		PlayerPrefs.SetInt("Score", 7);
		Host.Load();
		// The values come in key order: the saved 7 shows as the score, the target is 30, and
		// timeScale 0 means the start panel holds time still.
		Assert.Equal("Play#0 60 7 30 start 0", Read("scene", "time", "score", "target", "shown", "timeScale"));
	}

	[Fact]
	public void PlayRunsTheCountdownOneASecond()
	{
		Host.Wait(2f);
		Assert.Equal("60", Read("time"));
		Host.Press("play");
		// The double space is the empty shown value: once play is pressed, none of the four panels
		// is active.
		Assert.Equal("60  1", Read("time", "shown", "timeScale"));
		Host.Wait(1f);
		Assert.Equal("59", Read("time"));
		Host.Wait(1f);
		Assert.Equal("58", Read("time"));
	}

	[Fact]
	public void MeetingTheTargetExactlyWinsAtZero()
	{
		PlayerPrefs.SetInt("Score", 30);
		Host.Load();
		Host.Press("play");
		// After 55 seconds the clock reads 5 and the Time sound has not played yet; it comes
		// within the next second.
		Host.Wait(55f);
		Assert.DoesNotContain("sound: Time", Said());
		Host.Wait(1f);
		Assert.Contains("sound: Time", Said());
		Host.Wait(4f);
		Assert.Equal("0 win off", Read("time", "shown", "player"));
		Assert.Contains("sound: Gameend", Said());
		// This engine keeps isPlaying true until Stop, so false here means the game stopped the
		// Time sound.
		Assert.False(Host.Find("Time").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void FallingShortLosesThenPlayReloadsWithSavedDataWiped()
	{
		PlayerPrefs.SetInt("Score", 29);
		Host.Load();
		Host.Press("play");
		Host.Wait(60f);
		Assert.Equal("0 29 lose off", Read("time", "score", "shown", "player"));
		Assert.Contains("sound: Thua", Said());
		// At 3.9 seconds the lose panel still shows; by 4.1 seconds the Play level has reloaded
		// with the score gone.
		Host.Wait(3.9f);
		Assert.Equal("lose", Read("shown"));
		Host.Wait(0.2f);
		Assert.Equal("Play#0 60 0 start 0", Read("scene", "time", "score", "shown", "timeScale"));
		Assert.Equal(0, PlayerPrefs.GetInt("Score"));
	}

	[Fact]
	public void HookSwingsBetweenItsBoundsIsThrownAlongItsUpTurnsBackAndComesHome()
	{
		Vector3 start = HookPosition;
		Host.Press("play");
		float low = 0f;
		float high = 0f;
		for (int i = 0; i < 210; i++)
		{
			Host.Wait(0.02f);
			low = Math.Min(low, Angle());
			high = Math.Max(high, Angle());
		}
		// 210 frames (4.2 seconds) let the swing reach both ends, each between 55 and 56 degrees
		// from straight up.
		Assert.InRange(low, -56f, -55f);
		Assert.InRange(high, 55f, 56f);
		Host.Press("throw");
		Vector3 up = Host.Find<HookMove>().transform.up;
		// In the throw's own frame the hook has moved 0.3 along its up; precision 3 compares to
		// three decimal places.
		Assert.Equal(up.x * 0.3f, HookPosition.x - start.x, 3);
		Assert.Equal(up.y * 0.3f, HookPosition.y - start.y, 3);
		float far = 0f;
		for (int i = 0; i < 20; i++)
		{
			Host.Wait(0.02f);
			far = Math.Max(far, Math.Abs(HookPosition.x));
		}
		// Reaching at least 3.5 in x and now being nearer the centre shows that the hook turned
		// back.
		Assert.True(far >= 3.5f && Math.Abs(HookPosition.x) < far);
		// A throw while it comes back does not send it out again.
		Host.Press("throw");
		Host.Wait(0.3f);
		Assert.Equal(start, HookPosition);
		float angle = Angle();
		Host.Wait(0.1f);
		Assert.NotEqual(angle, Angle());
	}

	[Fact]
	public void RopeIsDrawnWhileTheThrownHookTravels()
	{
		Host.Press("play");
		Assert.Equal("off", Read("rope"));
		Host.Press("throw");
		Assert.Equal("on", Read("rope"));
		Host.Wait(0.5f);
		Assert.Equal("off 0.00,-4.50", Read("rope", "hook").Split('@')[0]);
	}

	[Fact]
	public void FailedBannerIsRequestedAgainAndShownOnceLoaded()
	{
		Said();
		// Sender and args go straight to the failure handler; the stub banner reports loaded
		// inside LoadAd, so the show happens within this call.
		AdManager.instance.HandleOnAdFailedToLoad(null, new AdFailedToLoadEventArgs());
		Assert.Contains("ad shown: banner", Said());
	}

	[Fact]
	public void CaughtFruitScoresSendsTheHookBackAndTurnsTheScoreGreenAtTheTarget()
	{
		PlayerPrefs.SetInt("Score", 25);
		Host.Load();
		// 1,1,1 is white and 0,1,0 green; thrown straight up, the hook meets cam, worth 5, so 25 +
		// 5 = 30 reaches the target.
		Assert.Equal("25 1,1,1", Read("score", "color"));
		Vector3 start = HookPosition;
		Host.Press("play");
		Host.Press("throw");
		Host.Wait(0.5f);
		Assert.Equal("30 0,1,0", Read("score", "color"));
		Assert.DoesNotContain("cam", Read("fruit"));
		Assert.Equal(start, HookPosition);
	}

	[Fact]
	public void HookOnTheDiamondDisablesThePlayer()
	{
		Host.Press("play");
		// The diamond lies 3 out on the -54 degree ray, so a throw at -52 hits it.
		ThrowAt(-52f);
		Assert.Equal("off", Read("player"));
		Assert.Contains("sound: gayDao", Said());
	}

	[Fact]
	public void EachPickupTouchedHidesItsEggAndReleasesItsProjectileOnce()
	{
		Host.Press("play");
		foreach ((float angle, string pickup, string sound) in new[] { (-14f, "FallEgg", "Kiem"), (-28f, "Muiten", "Kiem"), (-42f, "Saobang", "SaoBang"), (14f, "ThienThach", "VunoLon"), (28f, "Star", "ELectric") })
		{
			Said();
			ThrowAt(angle);
			Assert.False(Host.Find(pickup + " egg").activeInHierarchy);
			Assert.True(Host.Find(pickup + " projectile").activeSelf);
			// Single requires the pickup's sound to be printed exactly once during that throw.
			Assert.Single(Said().Split('\n'), line => line == "sound: " + sound);
		}
		ThrowAt(-14f);
		Assert.DoesNotContain("sound: Kiem", Said());
	}

	[Fact]
	public void ReleasedProjectileBurstsTheFruitItFallsOn()
	{
		Host.Press("play");
		// The hook catches nho, and FallEgg's projectile falls on duahau.
		ThrowAt(-14f);
		Host.Wait(1f);
		// 20 is nho's 10 from the hook plus duahau's 10 from the falling projectile.
		Assert.Equal("20", Read("score"));
		Assert.DoesNotContain("duahau", Read("fruit"));
	}

	[Fact]
	public void NextCarriesTheScoreSkipDoesNotAndQuitWipesSavedData()
	{
		Host.Press("play");
		Host.Press("throw");
		Host.Wait(0.5f);
		Host.Press("next");
		// Next carries the 5 from cam into Level2, which has its own target of 60.
		Assert.Equal("Level2#1 5 60 start 0", Read("scene", "score", "target", "shown", "timeScale"));
		Host.Press("quit");
		Assert.True(Application.hasQuit);
		Assert.Equal(0, PlayerPrefs.GetInt("Score"));
		Application.hasQuit = false;
		Host.Load();
		Host.Press("play");
		Host.Press("throw");
		Host.Wait(0.5f);
		Host.Press("skip");
		Assert.Equal("Level2#1 0", Read("scene", "score"));
	}

	[Fact]
	public void ResetWipesSavedDataAndLoadsAFrozenPlayWithNoScore()
	{
		PlayerPrefs.SetInt("Score", 7);
		Host.Load();
		Host.Press("play");
		Host.Press("next");
		Assert.Equal("Level2#1 7", Read("scene", "score"));
		Host.Press("play");
		Host.Press("reset");
		Assert.Equal("Play#0 0 start 0", Read("scene", "score", "shown", "timeScale"));
		Assert.Equal(0, PlayerPrefs.GetInt("Score"));
	}

	[Fact]
	public void PauseFreezesUntilResumed()
	{
		Host.Press("play");
		Host.Press("resume");
		Assert.Equal(" 1", Read("shown", "timeScale"));
		Host.Press("pause");
		// A second pause must leave the game paused exactly as one does.
		Host.Press("pause");
		Host.Wait(2f);
		Assert.Equal("60 pause 0", Read("time", "shown", "timeScale"));
		Host.Press("resume");
		Assert.Equal(" 1", Read("shown", "timeScale"));
	}

	[Fact]
	public void SceneryChangesWithTime()
	{
		Material background = Host.Find("Background").GetComponent<SpriteRenderer>().material;
		GameObject shell = Host.Find("FallEgg egg").transform.GetChild(0).gameObject;
		Transform cam = Host.Find("cam").transform;
		Transform diamond = Host.Find("Diamond").transform;
		Color color = background.color;
		Vector3 camStart = cam.position;
		Quaternion diamondStart = diamond.rotation;
		Host.Press("play");
		Host.Wait(0.9f);
		Assert.Equal(color, background.color);
		Host.Wait(0.2f);
		Assert.NotEqual(color, background.color);
		Assert.NotEqual(camStart, cam.position);
		Assert.NotEqual(diamondStart, diamond.rotation);
		Assert.True(shell.activeSelf);
		// The shell hides somewhere between 1.1 and 2.1 seconds after play, stays hidden at 4.9
		// and is back by 5.1.
		Host.Wait(1f);
		Assert.False(shell.activeSelf);
		Host.Wait(2.8f);
		Assert.False(shell.activeSelf);
		Host.Wait(0.2f);
		Assert.True(shell.activeSelf);
	}

	[Fact]
	public void ThunderFirstPlaysFourSecondsAfterPlay()
	{
		Host.Wait(5f);
		Host.Press("play");
		Host.Wait(3.9f);
		Assert.DoesNotContain("sound: thuner", Said());
		Host.Wait(0.2f);
		Assert.Contains("sound: thuner", Said());
	}

	[Fact]
	public void FruitDisabledWhileTheLevelUnloadsAddsNoScore()
	{
		GameplayManager old = GameplayManager.instance;
		Host.Press("skip");
		// Unloading sends OnDisable to each fruit; the old level's score text must still read 0
		// afterwards.
		Assert.Equal("0", old.textScore.text);
	}
}
