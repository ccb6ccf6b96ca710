/*
 * Drives the game through Host with text commands (clicks, presses, drags, mouse moves, waits) and
 * checks scene objects, PlayerPrefs, the loaded level and console output. The constructor resets
 * saved prefs, Time.time and the random seed, then restarts in en-US, so every test begins from
 * the same menu state. Parallel runs are turned off at assembly level because all of these values
 * are static and shared. The helpers build on each other: Play goes from the menu into play,
 * GameOver waits until every silo is gone, AimedSpitfire puts the first plane on the reticle's
 * line, and ShootDown holds fire until it is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this reset runs before every one. Seed 3 makes
	/// the random draws in a test repeat from run to run.
	/// </summary>
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		Time.time = 0;
		UnityEngine.Random.InitState(3);
		Start("en-US");
	}

	/// <summary>
	/// The culture is set before the host starts because the tests expect the menu language to
	/// follow it. Calling this again partway through a test restarts the game under another
	/// culture.
	/// </summary>
	static void Start(string culture)
	{
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		Host.Start();
	}

	/// <summary>
	/// Runs the commands in order with Console.Out captured and returns everything written
	/// meanwhile. The tests use this to see the ad stub's line.
	/// </summary>
	static string Do(params string[] lines)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		foreach (string line in lines)
			Host.Do(line);
		Console.SetOut(console);
		return output.ToString();
	}

	static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	static GameObject Any(string name) { return Engine.scene.Find(g => g.name == name); }
	static Game Game() { return Find<Game>("Game"); }
	/// <summary>
	/// True only when GameObject.Find returns an object, so it serves both presence and absence
	/// checks.
	/// </summary>
	static bool Shown(string name) { return GameObject.Find(name) != null; }

	/// <summary>
	/// The 2.1 s wait covers the fade and the scene load, and the 7.2 s wait covers the intro.
	/// GameOpensWithTextsAndIntroThenBeginsPlay shows that play starts between 6.8 s and 7.0 s
	/// after loading, so 7.2 s leaves a margin.
	/// </summary>
	static void Play() { Do("click playButton", "wait 2.1", "wait 7.2"); }

	/// <summary>
	/// With no firing, 80 s is enough for every silo to go, which the assertion checks. The extra 9
	/// s lets the game-over screen fade in.
	/// </summary>
	static void GameOver()
	{
		Play();
		Do("wait 80");
		Assert.Empty(Game().silos);
		Do("wait 9");
	}

	/// <summary>
	/// The 3 s wait lets the first spitfire spawn. The plane is then placed at the given distance
	/// along the camera-to-reticle line and made to face the camera. The -90 degree pitch about its
	/// own x axis turns its local down axis toward the camera; the test at 482 reads that axis as
	/// its heading.
	/// </summary>
	static GameObject AimedSpitfire(float distance)
	{
		Do("wait 3");
		GameObject s = GameObject.FindGameObjectsWithTag("Spitfire")[0];
		Vector3 cam = Camera.main.transform.position;
		s.transform.position = cam + (Find<Transform>("Reticle").position - cam).normalized * distance;
		s.transform.LookAt(cam);
		s.transform.Rotate(-90, 0, 0, Space.Self);
		return s;
	}

	/// <summary>
	/// Holds fire for at most 60 steps of 0.034 s (about 2 s) and stops early once the plane
	/// compares equal to null. As usual in Unity, a destroyed object compares equal to null.
	/// </summary>
	static void ShootDown(GameObject s)
	{
		Do("down fireButton");
		for (int i = 0; i < 60 && s != null; i++)
			Do("wait 0.034");
		Do("up fireButton");
		Assert.True(s == null);
	}

	/// <summary>
	/// The seed is reset after aiming so the draws made at the hit are fixed. Seed 2 gives the
	/// debris outcome and seed 1 the falling one, and ShotDownSpitfireCountsAndShakesTheCamera
	/// accepts either.
	/// </summary>
	static void ShootDownWithSeed(int seed)
	{
		Play();
		GameObject s = AimedSpitfire(200);
		UnityEngine.Random.InitState(seed);
		ShootDown(s);
	}

	[Fact]
	public void MenuTextsInTheSystemLanguage()
	{
		Assert.Equal("Play", Find<Text>("playButton").text);
		Assert.Equal("Audio", Find<Text>("audioButton").text);
		Assert.Equal("other", Find<Text>("playButton").font.name);
		Assert.Equal("en", PlayerPrefs.GetString("language"));
	}

	/// <summary>
	/// de-DE has no language file, so the menu shows English and saves "en". Thai keeps its own
	/// font in both scenes. The Arabic is expected as the presentation forms that ArabicFixer.Fix
	/// returns, in the normal font.
	/// </summary>
	[Fact]
	public void LanguageFallsBackToEnglishAndThaiAndArabicHaveTheirBranches()
	{
		Start("de-DE");
		Assert.Equal("Play", Find<Text>("playButton").text);
		Assert.Equal("en", PlayerPrefs.GetString("language"));
		Start("th-TH");
		Assert.Equal("เล่น", Find<Text>("playButton").text);
		Assert.Equal("thai", Find<Text>("audioButton").font.name);
		Do("click playButton", "wait 2.1");
		Assert.Equal("เมนู", Any("menuButton").GetComponent<Text>().text);
		Assert.Equal("thai", Any("tryagainButton").GetComponent<Text>().font.name);
		Start("ar-SA");
		Assert.Equal("\uFE90\uFECC\uFEDF\uFE8D", Find<Text>("playButton").text);
		Assert.Equal("normal", Find<Text>("playButton").font.name);
	}

	/// <summary>
	/// With no saved HighScore the trophy, plane and score stay hidden. The Play label starts at
	/// alpha 0 and has faded fully in by 2.1 s. After 7 is saved and the game restarts, those items
	/// appear.
	/// </summary>
	[Fact]
	public void MenuLayoutShowsTheSavedHighScoreAndFadesIn()
	{
		Assert.False(Shown("trophy") || Shown("plane") || Shown("highscore"));
		Assert.Equal(129, Find<Text>("playButton").fontSize);
		Assert.Equal(0, Find<Text>("playButton").alpha);
		Do("wait 2.1");
		Assert.Equal(1, Find<Text>("playButton").alpha);
		PlayerPrefs.SetInt("HighScore", 7);
		Start("en-US");
		Assert.Equal("7", Find<Text>("highscore").text);
		Assert.Equal(240, Find<RectTransform>("trophy").sizeDelta.x);
		Assert.True(Shown("plane"));
	}

	/// <summary>
	/// Pressing turns the label yellow; releasing turns it white again and flips the sound.
	/// Unticked sets AudioListener.volume to 0, and the next click ticks it and restores 1.
	/// </summary>
	[Fact]
	public void AudioSwitchFlipsBackAndForth()
	{
		Image tick = Find<Image>("audioTick");
		Assert.Equal("ticked", tick.sprite.name);
		Do("down audioButton");
		Assert.Equal(Color.yellow, Find<Text>("audioButton").color);
		Do("up audioButton");
		Assert.Equal(Color.white, Find<Text>("audioButton").color);
		Assert.Equal("unticked", tick.sprite.name);
		Assert.Equal(0, AudioListener.volume);
		Do("click audioButton");
		Assert.Equal("ticked", tick.sprite.name);
		Assert.Equal(1, AudioListener.volume);
	}

	/// <summary>
	/// After the release the screen image is at alpha 1 by 1.9 s while level 0 is still loaded.
	/// Between 1.9 s and 2.1 s the ad line prints and level 1 loads.
	/// </summary>
	[Fact]
	public void PlayFadesAndLoadsTheGameWithAnAd()
	{
		Do("down playButton");
		Assert.Equal(Color.yellow, Find<Text>("playButton").color);
		Do("up playButton", "wait 1.9");
		Assert.Equal(1, Find<Image>("screen").alpha);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Contains("interstitial", Do("wait 0.2"));
		Assert.Equal(1, Application.loadedLevel);
	}

	/// <summary>
	/// PlayGame is called directly after the 2.1 s fade-in. At 1.1 s the label is at alpha 0 and
	/// the screen is roughly half covered. Within one more second the ad prints and level 1 loads.
	/// </summary>
	[Fact]
	public void PlayGameFadesTheMenuOut()
	{
		Do("wait 2.1");
		Find<Menu>("Menu").PlayGame();
		Do("wait 1.1");
		Assert.Equal(0, Find<Text>("playButton").alpha);
		Assert.InRange(Find<Image>("screen").alpha, 0.4f, 0.6f);
		Assert.Contains("interstitial", Do("wait 1"));
		Assert.Equal(1, Application.loadedLevel);
	}

	/// <summary>
	/// Over 20.5 s the truck moves along +x with a wheel turning, and the turret's yaw stays
	/// between about 160 and 220 degrees. The first truck is destroyed and a clone appears at z 40
	/// (to 3 decimals) with soldiers.
	/// </summary>
	[Fact]
	public void MenuBackdropRespawnsTheTruckAndSweepsTheTurret()
	{
		Transform truck = Find<Transform>("truck"), wheel = truck.FindChild("wheel1");
		Vector3 start = truck.position;
		Quaternion turn = wheel.localRotation;
		Do("wait 0.5");
		Assert.True(truck.position.x > start.x);
		Assert.NotEqual(turn, wheel.localRotation);
		float low = 360, high = 0;
		for (int i = 0; i < 40; i++)
		{
			Do("wait 0.5");
			low = Math.Min(low, Find<Transform>("turretbase").localEulerAngles.y);
			high = Math.Max(high, Find<Transform>("turretbase").localEulerAngles.y);
		}
		Assert.InRange(low, 159.8f, 161);
		Assert.InRange(high, 219, 220.2f);
		Assert.True(truck == null);
		Assert.Equal(40, Find<Transform>("truck(Clone)").position.z, 3);
		Assert.True(Shown("soldiers(Clone)"));
	}

	/// <summary>
	/// After loading, the buttons take their texts from the language file and the third AudioSource
	/// plays. At 6.8 s the truck is still shown and play has not begun; by 7.0 s the intro objects
	/// are gone and the controls are shown. One second later the reticle's scale is above 1.5.
	/// </summary>
	[Fact]
	public void GameOpensWithTextsAndIntroThenBeginsPlay()
	{
		Do("click playButton", "wait 2.1");
		Assert.Equal("Try Again", Any("tryagainButton").GetComponent<Text>().text);
		Assert.Equal("other", Any("menuButton").GetComponent<Text>().font.name);
		Assert.True(Find<Game>("Game").GetComponents<AudioSource>()[2].isPlaying);
		Do("wait 6.8");
		Assert.True(Shown("truck") && !Shown("fireButton") && !Game().isPlaying);
		Do("wait 0.2");
		Assert.True(Game().isPlaying && !Shown("truck") && !Shown("soldiers"));
		Assert.True(Shown("fireButton") && Shown("Joystick") && Shown("planeicon") && Shown("planesHit") && Shown("menuButton"));
		Do("wait 1");
		Assert.True(Find<Transform>("Reticle").localScale.x > 1.5f);
	}

	/// <summary>
	/// The same drag leaves the turret still during the intro and after Menu is clicked, so only
	/// active play turns it.
	/// </summary>
	[Fact]
	public void JoystickTurnsTheTurretOnlyWhilePlaying()
	{
		Do("click playButton", "wait 2.1");
		Transform turret = Find<Transform>("turretbase");
		Quaternion start = turret.localRotation;
		Do("drag 100 0", "wait 1");
		Assert.Equal(start, turret.localRotation);
		Do("wait 7", "drag 100 0", "wait 1");
		Assert.NotEqual(start, turret.localRotation);
		Do("click menuButton");
		Quaternion turned = turret.localRotation;
		Do("wait 1");
		Assert.Equal(turned, turret.localRotation);
	}

	/// <summary>
	/// Holding the stick up for 5 s and down for 8 s brings the mount to each end. The bounds apply
	/// to the quaternion's x component, not to an angle.
	/// </summary>
	[Fact]
	public void GunsStopAtTheirElevationLimits()
	{
		Play();
		Transform rotaters = Find<Transform>("rotaters");
		Do("drag 0 100", "wait 5");
		Assert.InRange(rotaters.localRotation.x, 0.38f, 0.4f);
		Do("drag 0 -100", "wait 8");
		Assert.InRange(rotaters.localRotation.x, 0.84f, 0.86f);
	}

	/// <summary>
	/// At 300 units a 0.2 s burst moves the belt, spawns bullets and impacts, and plays the m55
	/// source. One second after release no bullets remain, the belt is back within 0.001, and the
	/// plane is still there.
	/// </summary>
	[Fact]
	public void FireFeedsTheBeltsFliesTracersAndHitsThePlane()
	{
		Play();
		GameObject s = AimedSpitfire(300);
		Transform belt = Find<Transform>("bulletchain1");
		Vector3 rest = belt.localPosition;
		Do("down fireButton", "wait 0.2");
		Assert.NotEqual(rest, belt.localPosition);
		Assert.True(Shown("bullet(Clone)") && Shown("metalImpact(Clone)"));
		Assert.True(Find<AudioSource>("m55").isPlaying);
		Do("up fireButton", "wait 1");
		Assert.False(Shown("bullet(Clone)"));
		Assert.True(Vector3.Distance(rest, belt.localPosition) < 0.001f);
		Assert.True(s != null);
	}

	/// <summary>
	/// The first spitfire spawns near z 1000 at one of the listed heights. With seed 3 a second
	/// plane is there by 14 s and a third by 24.6 s. Stepping 0.034 s at a time, the first plane's
	/// last z before removal lies just above -500.
	/// </summary>
	[Fact]
	public void SpitfiresComeInWavesAtTheSilos()
	{
		Play();
		Do("wait 3");
		GameObject s = GameObject.FindGameObjectsWithTag("Spitfire")[0];
		Assert.InRange(s.transform.position.z, 980, 1000);
		Assert.Contains((int)Math.Round(s.transform.position.y), new int[] { 30, 40, 50, 60, 70, 80, 100 });
		Do("wait 11");
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Spitfire").Length);
		Do("wait 10.6");
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Spitfire").Length);
		float z = 0;
		for (int i = 0; i < 2000 && s != null; i++)
		{
			z = s.transform.position.z;
			Do("wait 0.034");
		}
		Assert.InRange(z, -500, -498.6f);
	}

	/// <summary>
	/// Each new plane's height is recorded. While more than one silo remains, the x where its
	/// heading reaches z 250 is recorded too: for p=(10,50,990) and d=(0.1,0,-1), that x is
	/// 10+(0.1/-1)(250-990)=84. Consecutive planes must differ in height, and in that x by more
	/// than 40.
	/// </summary>
	[Fact]
	public void NoSpitfireRepeatsTheHeightOrSiloOfTheOneBefore()
	{
		Play();
		HashSet<GameObject> seen = new HashSet<GameObject>();
		List<float> heights = new List<float>(), targets = new List<float>();
		for (int i = 0; i < 4000 && Game().silos.Count > 0; i++)
		{
			Do("wait 0.034");
			foreach (GameObject s in GameObject.FindGameObjectsWithTag("Spitfire"))
				if (seen.Add(s))
				{
					Vector3 p = s.transform.position, d = s.transform.rotation * Vector3.down;
					heights.Add(p.y);
					targets.Add(Game().silos.Count > 1 ? p.x + d.x / d.z * (250 - p.z) : float.NaN);
				}
		}
		Assert.True(heights.Count >= 5);
		for (int i = 1; i < heights.Count; i++)
			Assert.True(heights[i] != heights[i - 1] && (float.IsNaN(targets[i]) || Math.Abs(targets[i] - targets[i - 1]) > 40));
	}

	/// <summary>
	/// At 80 units the plane is shot down, the Cam moves off rest, one of the two wreck kinds
	/// appears, and 0.2 s later the counter reads 1.
	/// </summary>
	[Fact]
	public void ShotDownSpitfireCountsAndShakesTheCamera()
	{
		Play();
		GameObject s = AimedSpitfire(80);
		Vector3 rest = Find<Transform>("Cam").localPosition;
		ShootDown(s);
		Assert.NotEqual(rest, Find<Transform>("Cam").localPosition);
		Assert.True(Shown("spitfireDebris(Clone)") || Shown("spitfireGoingDown(Clone)"));
		Do("wait 0.2");
		Assert.Equal("1", Find<Text>("planesHit").text);
	}

	/// <summary>
	/// Seed 2 bursts the plane. After 0.1 s part0 has horizontal speed, and once its sound starts
	/// there is dust and it is below y 1.
	/// </summary>
	[Fact]
	public void BurstingSpitfireThrowsDebrisThatHitsTheGround()
	{
		ShootDownWithSeed(2);
		Transform part = Find<Transform>("spitfireDebris(Clone)").FindChild("part0");
		Do("wait 0.1");
		Vector3 v = part.GetComponent<Rigidbody>().velocity;
		Assert.True(Math.Abs(v.x) + Math.Abs(v.z) > 1);
		for (int i = 0; i < 300 && !part.GetComponent<AudioSource>().isPlaying; i++)
			Do("wait 0.034");
		Assert.True(Shown("dust(Clone)") && part.position.y < 1);
	}

	/// <summary>
	/// Seed 1 sends the plane down whole. Once the wreck appears, its dust has startSize 20. The
	/// rotor turns at first and has stopped within 4 s.
	/// </summary>
	[Fact]
	public void FallingSpitfireLeavesAWreckWhoseRotorSlows()
	{
		ShootDownWithSeed(1);
		Assert.True(Shown("spitfireGoingDown(Clone)"));
		for (int i = 0; i < 300 && !Shown("spitfireWreck(Clone)"); i++)
			Do("wait 0.034");
		Assert.Equal(20, Find<ParticleSystem>("dust(Clone)").startSize);
		Transform rotor = Find<Transform>("spitfireWreck(Clone)").FindChild("Rotor");
		Quaternion r = rotor.localRotation;
		Do("wait 0.1");
		Assert.NotEqual(r, rotor.localRotation);
		Do("wait 4");
		r = rotor.localRotation;
		Do("wait 0.1");
		Assert.Equal(r, rotor.localRotation);
	}

	/// <summary>
	/// Left alone for 35 s, the first plane destroys one silo.
	/// </summary>
	[Fact]
	public void SpitfireLeftAloneBombsItsSiloAway()
	{
		Play();
		Do("wait 35");
		Assert.Equal(2, Game().silos.Count);
		Assert.False(Shown("silo1") && Shown("silo2") && Shown("silo3"));
	}

	/// <summary>
	/// The blast is at (3,50,0). The bomb 3 units away goes off while the one 30 away stays. The
	/// body 6 units away along +z gains z speed above 1.
	/// </summary>
	[Fact]
	public void SiloBlastSetsOffNearBombsAndPushesBodies()
	{
		Play();
		GameObject bomb = Find<Silo>("silo1").bomb;
		GameObject near = (GameObject)UnityEngine.Object.Instantiate(bomb, new Vector3(0, 50, 0), Quaternion.identity);
		GameObject far = (GameObject)UnityEngine.Object.Instantiate(bomb, new Vector3(3, 50, 30), Quaternion.identity);
		GameObject body = new GameObject("body", typeof(Rigidbody), typeof(Collider));
		body.transform.position = new Vector3(3, 50, 6);
		UnityEngine.Object.Instantiate(bomb.GetComponent<Bomb>().explosion, new Vector3(3, 50, 0), Quaternion.identity);
		Do("wait 0.034");
		Assert.True(near == null && far != null);
		Assert.True(body.GetComponent<Rigidbody>().velocity.z > 1);
	}

	/// <summary>
	/// With no hits, 0 is still written as HighScore. The controls are hidden, the fourth
	/// AudioSource plays, and the planes are quietened. The try-again label and the plane icon have
	/// faded in, and the icon is 180 wide.
	/// </summary>
	[Fact]
	public void GameOverSavesTheScoreAndShowsTheResult()
	{
		GameOver();
		Assert.Equal(0, PlayerPrefs.GetInt("HighScore"));
		Assert.True(PlayerPrefs.HasKey("HighScore"));
		Assert.False(Shown("Joystick") || Shown("fireButton"));
		Assert.True(Game().GetComponents<AudioSource>()[3].isPlaying);
		foreach (GameObject s in GameObject.FindGameObjectsWithTag("Spitfire"))
			Assert.True(s.GetComponent<Plane>().quieten);
		Assert.Equal(1, Find<Text>("tryagainButton").alpha);
		Assert.Equal(1, Find<Image>("planeicon").alpha);
		Assert.Equal(180, Find<RectTransform>("planeicon").sizeDelta.x);
	}

	/// <summary>
	/// One hit beats the saved 0 and stores 1. The next game, with no hits, leaves 1 in place.
	/// </summary>
	[Fact]
	public void HighScoreIsKeptOnlyWhenBeaten()
	{
		PlayerPrefs.SetInt("HighScore", 0);
		Play();
		ShootDown(AimedSpitfire(200));
		Do("wait 80");
		Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
		Do("click tryagainButton");
		GameOver();
		Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
	}

	[Fact]
	public void TryAgainLoadsAFreshGameWithAnAd()
	{
		GameOver();
		Assert.Contains("interstitial", Do("click tryagainButton"));
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(3, Game().silos.Count);
	}

	/// <summary>
	/// The UI stub's CrossFadeAlpha sets alpha at once, so the screen reads 1 right after the
	/// click. Level 0 loads between 1.9 s and 2.0 s, together with the ad.
	/// </summary>
	[Fact]
	public void MenuButtonDuringPlayFadesThenLoadsTheMenu()
	{
		Play();
		Do("wait 3", "click menuButton");
		Assert.Equal(1, Find<Image>("screen").alpha);
		Assert.False(Shown("fireButton") || Shown("Joystick") || Shown("menuButton"));
		Assert.True(GameObject.FindGameObjectsWithTag("Spitfire")[0].GetComponent<Plane>().quieten);
		Do("wait 1.9");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("interstitial", Do("wait 0.1"));
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void MenuButtonAfterGameOverLoadsTheMenuAtOnce()
	{
		GameOver();
		Assert.Contains("interstitial", Do("click menuButton"));
		Assert.Equal(0, Application.loadedLevel);
	}

	/// <summary>
	/// "mouse 2 5" in MouseX mode gives a yaw of 30 and no pitch, so x moves 15 degrees per unit.
	/// In MouseXAndY mode "mouse 1 0.5" adds 15 to the yaw and pitches to -7.5 (352.5). A y of 10
	/// would give -150, but the pitch stops at -60 (300). A new Rigidbody carrying MouseLook has
	/// freezeRotation set after one frame.
	/// </summary>
	[Fact]
	public void MouseLookTurnsWithinItsLimits()
	{
		Transform cam = Find<Transform>("Main Camera");
		cam.GetComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseX;
		Do("mouse 2 5");
		Assert.Equal(30, cam.localEulerAngles.y, 3);
		Assert.Equal(0, cam.localEulerAngles.x, 3);
		cam.GetComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseXAndY;
		Do("mouse 1 0.5");
		Assert.Equal(45, cam.localEulerAngles.y, 3);
		Assert.Equal(352.5f, cam.localEulerAngles.x, 3);
		Do("mouse 0 10");
		Assert.Equal(300, cam.localEulerAngles.x, 3);
		GameObject body = new GameObject("body", typeof(Rigidbody), typeof(MouseLook));
		Do("wait 0.034");
		Assert.True(body.GetComponent<Rigidbody>().freezeRotation);
	}

	/// <summary>
	/// The menu button in the game scene is a GUIText. It is yellow while pressed and white after
	/// release.
	/// </summary>
	[Fact]
	public void LegacyButtonTurnsYellowWhilePressed()
	{
		Play();
		Do("down menuButton");
		Assert.Equal(Color.yellow, Find<GUIText>("menuButton").color);
		GUIText text = Find<GUIText>("menuButton");
		Do("up menuButton");
		Assert.Equal(Color.white, text.color);
	}
}
