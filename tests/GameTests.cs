// The game's jobs and the rules they rest on, played on the console host's scene
// as a player would: taps by name, waits, drags. Each test starts from empty PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test, so the constructor's reset and the captured output
/// belong to that test alone. The scene and the engine are static, and each Load rebuilds them.
/// </summary>
public class GameTests
{
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		Console.SetOut(output);
		// Only the in-memory values are cleared, and once they are, the stub never reads
		// PlayerPrefs.txt, so these tests see no saved file.
		PlayerPrefs.DeleteAll();
		Advertisement.ready = false;
	}

	static GameManager game { get { return GameManager.instance; } }
	static GUIManager gui { get { return GUIManager.instance; } }
	static SceneManager scene { get { return SceneManager.instance; } }
	static Vector3 ball { get { return scene.BallObject.transform.position; } }
	static Vector3 velocity { get { return scene.BallObject.GetComponent<Rigidbody>().velocity; } }

	static void Play(params string[] commands)
	{
		foreach (string command in commands)
		{
			Scene.Command(command);
		}
	}

	static bool Open(int panel)
	{
		return gui.panels[panel].activeSelf;
	}

	static bool Lit(TweenScale star)
	{
		return star.transform.localScale.x > 0;
	}

	/// <summary>
	/// Load alone leaves the main menu shut; it opens during the one-second wait of 50 steps.
	/// </summary>
	static void Launch()
	{
		Scene.Load();
		Play("wait 1");
	}

	static void StartLevel0()
	{
		Launch();
		Play("level0Start", "wait 2");
	}

	string[] Printed(string prefix)
	{
		return output.ToString().Split('\n').Where(line => line.StartsWith(prefix)).ToArray();
	}

	[Fact]
	public void LaunchOpensTheMenuWithMusicAdsAndTheSavedKicker()
	{
		PlayerPrefs.SetInt("playerID", 2);
		Scene.Load();
		Assert.False(Open(2));
		Play("wait 1");
		Assert.True(Open(2));
		Assert.Equal(1, PlayerPrefs.GetInt("character-0"));
		Assert.True(AudioManager.instance.AudioSources[0].isPlaying);
		Assert.True(scene.playerGame.PersonagemObject[2].activeSelf);
		AdManager.instance.ShowInterstitialAd();
		Assert.Equal(new[] { "ad: AdMob interstitial shown" }, Printed("ad:"));
	}

	[Fact]
	public void PlayButtonShowsLocksAndBestStars()
	{
		// A best of two stars on level 0 should show two stars there, open level 1 and keep level
		// 2 locked.
		PlayerPrefs.SetInt("level-0", 2);
		Launch();
		Play("PlayButton", "wait 1");
		Assert.True(Open(5));
		Assert.Equal(new[] { false, false, true }, gui.LockerSprites.Take(3).Select(sprite => sprite.enabled));
		Assert.Equal(new[] { true, true, false, false }, new[] { gui.Star1Sprites[0], gui.Star2Sprites[0], gui.Star3Sprites[0], gui.Star1Sprites[1] }.Select(sprite => sprite.enabled));
	}

	[Fact]
	public void LevelStartResetsItsCourseAndOpensTheHud()
	{
		PlayerPrefs.SetInt("level-0", 1);
		Launch();
		// Set on purpose before the start: a shrunk course star and a lit HUD star, both of which
		// the level start is expected to reset.
		CollectObject star = scene.LevelObjects[1].GetComponentsInChildren<CollectObject>()[0];
		star.transform.localScale = Vector3.zero;
		gui.Star1Tween.PlayForward();
		Play("level1Start");
		Assert.True(Open(3));
		Assert.False(AudioManager.instance.AudioSources[0].isPlaying);
		Assert.True(AudioManager.instance.AudioSources[6].isPlaying);
		Play("wait 2");
		Assert.True(Open(0));
		Assert.False(Open(3));
		Assert.Equal(new[] { scene.LevelObjects[1] }, scene.LevelObjects.Where(course => course.activeSelf));
		Assert.Equal(scene.BallInitialPositionObjects[1].transform.position, ball);
		Assert.Equal("4", gui.ShootNumberLabel.text);
		Assert.Equal(1, star.transform.localScale.x);
		Assert.False(Lit(gui.Star1Tween));
	}

	[Fact]
	public void ALevelStaysLockedUntilTheOneBeforeIsFinishedEvenWithNoStar()
	{
		StartLevel0();
		Play("level1Start", "wait 1");
		Assert.False(Open(3));
		Assert.Equal(0, game.levelID);
		// Aims 45 degrees left, onto the arrow, which carries the ball into the hole; level 0 ends
		// with no star, yet level 1 opens.
		Play("drag -450 0", "Shoot", "wait 1", "Shoot", "wait 6", "PlayButton", "wait 1");
		Assert.Equal(new[] { false, false, true }, gui.LockerSprites.Take(3).Select(sprite => sprite.enabled));
		Assert.False(gui.Star1Sprites[0].enabled);
		Play("level1Start");
		Assert.True(Open(3));
		Assert.Equal(1, game.levelID);
	}

	[Fact]
	public void TwoTapsShootTheBallAtTheSliderPowerAndTheNextShotIsSetUp()
	{
		StartLevel0();
		// The first tap starts the power bar, which stands between 0.3 and 0.5 after 1 s; the
		// second tap shoots at that power and uses one of level 0's three shots.
		Play("Shoot", "wait 1");
		float power = gui.ShootPowerSlider.value;
		Assert.InRange(power, 0.3f, 0.5f);
		Play("Shoot");
		Assert.False(scene.MiraObject.activeSelf);
		Assert.Equal("2", gui.ShootNumberLabel.text);
		Play("Shoot", "wait 1");
		Assert.Equal("2", gui.ShootNumberLabel.text);
		Assert.Equal("Kick", scene.PersonagemObject.GetComponent<Animator>().lastTrigger);
		Play("wait 0.7");
		Assert.Equal(0, velocity.x);
		// Expects the velocity near shootForce x power x 0.02, the change one AddForce step gives.
		// The lower bound of 0.95 leaves room for about two steps of drag at 0.98 each (0.98² ≈
		// 0.96).
		Assert.InRange(velocity.z / (game.shootForce * power * Time.deltaTime), 0.95f, 1);
		Assert.Contains("sound: kick plays", Printed("sound:"));
		Play("wait 9");
		Assert.Equal(0, gui.ShootPowerSlider.value);
		Assert.Equal("Idle", scene.PersonagemObject.GetComponent<Animator>().lastTrigger);
		Assert.True(scene.BallObject.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(scene.PersonagemPositionObject.transform.position, scene.PersonagemObject.transform.position);
		Assert.True(scene.MiraObject.activeSelf);
	}

	[Fact]
	public void ThePowerSliderTurnsAtOneAndAtZero()
	{
		StartLevel0();
		Play("Shoot");
		List<float> values = new List<float>();
		// 300 steps is 6 s of the bar moving: it must peak within one step's overshoot of 1, then
		// fall, bottom out near 0 and rise again.
		for (int step = 0; step < 300; step++)
		{
			Engine.Step();
			values.Add(gui.ShootPowerSlider.value);
		}
		int top = values.IndexOf(values.Max());
		Assert.InRange(values[top], 1, 1.02f);
		Assert.True(values[top + 10] < values[top]);
		float bottom = values.Skip(top).Min();
		Assert.InRange(bottom, -0.02f, 0);
		Assert.True(values.Last() > bottom);
	}

	[Fact]
	public void GameOverComesOnlyOnceTheLastShotHasRested()
	{
		StartLevel0();
		// Each shot is two taps in a row. After two of level 0's three shots there is no game
		// over; after the third, it comes only once the ball has rested, with the ball where it
		// lay before that shot.
		Play("Shoot", "Shoot", "wait 7", "Shoot", "Shoot", "wait 7");
		Assert.False(Open(7));
		Vector3 spot = ball;
		Play("Shoot", "Shoot", "wait 9");
		Assert.True(Open(7));
		Assert.Equal(spot, ball);
	}

	[Fact]
	public void DragTurnsTheAimAndCameraButtonSwitchesTheView()
	{
		StartLevel0();
		// Expected: 450 px across turns the aim 45 degrees, at 10 px a degree, and the pitch reads
		// 345, which is 15 degrees up.
		Play("drag 450 300");
		Assert.Equal(45, scene.BallFollowObject.transform.eulerAngles.y, 2);
		Assert.Equal(345, scene.BallFollowObject.transform.eulerAngles.x, 2);
		// A new drag goes on from the pitch that the last one left, read back as 345.
		Play("drag 0 -30");
		Assert.Equal(348, scene.BallFollowObject.transform.eulerAngles.x, 2);
		Play("Shoot", "wait 1", "Shoot", "wait 1.7");
		Vector3 direction = velocity.normalized;
		// A yaw of 45 gives equal x and z, and a pitch of 348 (12 degrees up) gives a y of about
		// sin 12° ≈ 0.21, above 0.2.
		Assert.Equal(direction.x, direction.z, 2);
		Assert.True(direction.y > 0.2f);
		Play("CameraButton", "drag 300 0");
		Assert.Equal(0, gui.ShootButtonTween.transform.localScale.x);
		// In the course view the drag turns the course centre instead: 75 is 45 plus 300 px at 10
		// px a degree.
		Assert.Equal(75, scene.CourseCenterObject.transform.eulerAngles.y, 2);
		float before = (Camera.main.transform.position - scene.CourseCameraParentTransform.position).magnitude;
		Play("wait 1");
		Assert.True((Camera.main.transform.position - scene.CourseCameraParentTransform.position).magnitude < before / 2);
		Play("CameraButton");
		Assert.Equal(1, gui.ShootButtonTween.transform.localScale.x);
	}

	[Fact]
	public void ABombOrAFallSendsTheBallBack()
	{
		StartLevel0();
		// Aiming 45 degrees right sends the ball onto the bomb at (5, 0, 5); it should come back
		// to level 0's start at the origin, and the bomb should shrink to zero.
		Play("drag 450 0", "Shoot", "wait 1", "Shoot", "wait 3.5");
		Assert.Contains("sound: bomb plays", Printed("sound:"));
		Assert.Equal(Vector3.zero, ball);
		Assert.Equal(0, scene.LevelObjects[0].GetComponentsInChildren<BombObject>()[0].transform.localScale.x);
		// A ball put at y = -10, below the End level height mark at y = -5, should also go back to
		// the start.
		Play("wait 6", "ball 0 -10 0");
		Assert.Equal(Vector3.zero, ball);
	}

	[Fact]
	public void AnArrowRelaunchesTheBallToTheHoleAndTheStopPadStopsIt()
	{
		PlayerPrefs.SetInt("level-0", 2);
		StartLevel0();
		Play("drag -450 0", "Shoot", "wait 1", "Shoot", "wait 6");
		// Skip(3) passes over the three sound lines printed before the kick.
		Assert.Equal(new[] { "sound: kick plays", "sound: arrow plays", "sound: hole plays" }, Printed("sound:").Skip(3));
		Assert.Equal(0, velocity.magnitude);
		// Within 0.75 of the pad's centre, its 0.5 plus the ball's 0.25.
		Assert.InRange((ball - scene.LevelObjects[0].GetComponentsInChildren<StopBallObject>()[0].transform.position).magnitude, 0, 0.75f);
		// No star and two unused shots at 300 coins each give +600, and the saved best of 2 stars
		// is kept.
		Assert.Equal("STARS BONUS (x0)\nBALLS BONUS (x2)", gui.EndLevelBonusLabel.text);
		Assert.Equal("+600", gui.EndLevelTotalBonusLabel.text);
		Assert.Equal(2, PlayerPrefs.GetInt("level-0"));
	}

	[Fact]
	public void TheHoleOpensLevelCompleteWithTheBonusCoinsAndBest()
	{
		PlayerPrefs.SetInt("total-coins", 100);
		StartLevel0();
		Play("Shoot", "wait 2", "Shoot", "wait 1.7");
		// Stepping until the ball passes z = 5 stops after the star at z = 4 and before the one at
		// z = 8, so only the first HUD star is lit.
		while (ball.z < 5)
		{
			Engine.Step();
		}
		Assert.Equal(new[] { true, false, false }, new[] { Lit(gui.Star1Tween), Lit(gui.Star2Tween), Lit(gui.Star3Tween) });
		Play("wait 3");
		Assert.Equal(new[] { "sound: star plays", "sound: star plays", "sound: star plays", "sound: hole plays" }, Printed("sound:").Skip(4));
		Assert.Equal(0, scene.LevelObjects[0].GetComponentsInChildren<CollectObject>()[2].transform.localScale.x);
		Assert.True(Open(1));
		Assert.True(gui.EndLevelStar1.activeSelf && gui.EndLevelStar2.activeSelf && gui.EndLevelStar3.activeSelf);
		Assert.Equal("STARS BONUS (x3)\nBALLS BONUS (x2)", gui.EndLevelBonusLabel.text);
		// 3 stars and 2 unused shots at 300 each give 900 + 600 = 1500, which is added to the
		// saved 100 for 1600.
		Assert.Equal("+1500", gui.EndLevelTotalBonusLabel.text);
		Assert.Equal(1600, PlayerPrefs.GetInt("total-coins"));
		Assert.Equal(3, PlayerPrefs.GetInt("level-0"));
	}

	[Fact]
	public void ContinueGoesOnAndRetriesRestartWithAnAdOnEveryOther()
	{
		StartLevel0();
		Play("Shoot", "wait 2", "Shoot", "wait 5", "LevelContinue", "wait 4");
		Assert.Equal(1, game.levelID);
		Assert.True(scene.LevelObjects[1].activeSelf);
		Assert.True(Open(0));
		Assert.Empty(Printed("ad:"));
		// Expected ad counts: 1 after the first retry, still 1 after the second, 2 after the third
		// and 3 after the next continue.
		Play("PauseGame", "wait 1", "ReloadLevel", "wait 4");
		Assert.Equal(1, game.levelID);
		Assert.True(Open(0));
		Assert.Single(Printed("ad:"));
		Play("PauseGame", "wait 1", "ReloadLevel", "wait 4");
		Assert.Single(Printed("ad:"));
		Play("PauseGame", "wait 1", "ReloadLevel", "wait 4");
		Assert.Equal(2, Printed("ad:").Length);
		Play("wait 10", "LevelContinue", "wait 4");
		Assert.Equal(2, game.levelID);
		Assert.Equal(3, Printed("ad:").Length);
	}

	[Fact]
	public void ContinueAfterTheLastLevelGoesBackToTheMenu()
	{
		// A best on level 18 opens level 19, the last of the 20; continuing after it keeps level
		// 19 and opens the main menu.
		PlayerPrefs.SetInt("level-18", 1);
		Launch();
		Play("level19Start", "wait 2", "LevelContinue", "wait 2");
		Assert.Equal(19, game.levelID);
		Assert.True(Open(2));
	}

	[Fact]
	public void PauseAndUnpauseSwitchBetweenPauseAndHud()
	{
		StartLevel0();
		Play("PauseGame", "wait 1");
		Assert.True(Open(8));
		Assert.False(Open(0));
		Play("UnpauseGame", "wait 1");
		Assert.True(Open(0));
		Assert.False(Open(8));
	}

	[Fact]
	public void MenuButtonsOpenTheirPanelsAndIgnoreTapsForTwoSeconds()
	{
		StartLevel0();
		Play("InfoButton", "wait 1");
		Assert.True(Open(4));
		// Only about 1 s after InfoButton, this tap is ignored and the transition stays shut; one
		// second later it goes through.
		Play("BackToMainMenu");
		Assert.False(Open(3));
		Play("wait 1", "BackToMainMenu");
		Assert.True(Open(3));
		Play("wait 2");
		Assert.True(Open(2));
		Assert.False(AudioManager.instance.AudioSources[6].isPlaying);
		Assert.True(AudioManager.instance.AudioSources[0].isPlaying);
	}

	[Fact]
	public void TheShopPreviewsSelectsAndBuysCharacters()
	{
		// Exactly the price of a character, so the buy leaves 0 coins.
		PlayerPrefs.SetInt("total-coins", 50000);
		Launch();
		Play("CharacterSelection", "wait 1");
		Assert.True(Open(6));
		Assert.Equal("50000", gui.GoldenBallsLabel.text);
		Assert.Equal("Selected", gui.CharacterButtonLabel.text);
		Play("RightCharacter");
		Assert.True(scene.playerSelection.PersonagemObject[1].activeSelf);
		Assert.Equal("50,000", gui.CharacterButtonLabel.text);
		Play("wait 1", "SelectCharacter", "wait 2");
		Assert.Equal(0, PlayerPrefs.GetInt("total-coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("character-1"));
		Assert.Equal(1, PlayerPrefs.GetInt("playerID"));
		Assert.True(scene.playerGame.PersonagemObject[1].activeSelf);
		Assert.True(Open(2));
		Play("CharacterSelection", "LeftCharacter");
		Assert.Equal("Select", gui.CharacterButtonLabel.text);
	}

	[Fact]
	public void TheSelectorWrapsBothWaysAndABuyNeedsFiftyThousandCoins()
	{
		// One coin short of 50000: the buy fails, nothing changes and the shop stays open.
		PlayerPrefs.SetInt("total-coins", 49999);
		Launch();
		// Left from character 0 wraps to 2, and right from 2 wraps to 0.
		Play("CharacterSelection", "LeftCharacter");
		Assert.True(scene.playerSelection.PersonagemObject[2].activeSelf);
		Play("RightCharacter");
		Assert.True(scene.playerSelection.PersonagemObject[0].activeSelf);
		Play("LeftCharacter", "wait 2", "SelectCharacter", "wait 2");
		Assert.Equal(49999, PlayerPrefs.GetInt("total-coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("character-2"));
		Assert.Equal(0, PlayerPrefs.GetInt("playerID"));
		Assert.True(Open(6));
	}

	[Fact]
	public void MyAppsLinksOpenTheirAddresses()
	{
		Launch();
		Play("SoccerCareerClick", "SoccerBuddyClick", "SoccerDuelClick", "PridarexClick");
		Assert.Equal(new[] { "open: https://play.google.com/store/apps/details?id=com.zenlera.soccercareer", "open: https://play.google.com/store/apps/details?id=com.zenlera.soccerbuddy", "open: https://play.google.com/store/apps/details?id=com.zenlera.soccerduel", "open: http://www.pridarex.example" }, Printed("open:"));
	}

	[Fact]
	public void InterstitialsComeFromUnityAdsThenAdColonyThenAdMob()
	{
		Launch();
		AdManager ads = AdManager.instance;
		// Four calls give three ads. The first shows AdMob's loaded ad, which the stub then marks
		// used, so the second shows nothing. After 10 s AdColony's ad is expected, and once Unity
		// Ads is ready it goes first.
		ads.ShowInterstitialAd();
		ads.ShowInterstitialAd();
		Play("wait 10");
		ads.ShowInterstitialAd();
		Advertisement.ready = true;
		ads.ShowInterstitialAd();
		Assert.Equal(new[] { "ad: AdMob interstitial shown", "ad: AdColony interstitial shown (zone YOUR_ADCOLONY_ZONE_ID)", "ad: Unity Ads interstitial shown" }, Printed("ad:"));
	}

	// Runs the console host as a player would, twice, in a folder of its own that a previous session
	// left with 50000 coins saved.
	[Fact]
	public void ProgressIsKeptAfterQuittingAndRestarting()
	{
		// A folder of its own, because the host reads and writes PlayerPrefs.txt in its working
		// folder.
		string folder = Directory.CreateTempSubdirectory().FullName;
		try
		{
			File.WriteAllText(Path.Combine(folder, "PlayerPrefs.txt"), "total-coins=50000\n");
			// First session: buy character 1 with all 50000 coins, then finish level 0 with 3
			// stars and 2 shots left for 1500 coins; quit ends the loop, and Program saves.
			Host(folder, "wait 1", "CharacterSelection", "wait 2", "RightCharacter", "SelectCharacter", "wait 2", "level0Start", "wait 2", "Shoot", "wait 2", "Shoot", "wait 5", "quit");
			string screen = Host(folder, "wait 1", "CharacterSelection", "wait 2", "PlayButton", "wait 1");
			Assert.Contains("[character shop] coins: 1500 button: Select preview: Character 1", screen);
			Assert.Contains("[level select] 0:*** 1:---", screen);
			Assert.EndsWith("kicker: Character 1  ball: (0.00, 0.00, 0.00) speed 0.00", screen.Trim());
		}
		finally
		{
			Directory.Delete(folder, true);
		}
	}

	static string Host(string folder, params string[] commands)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"));
		start.WorkingDirectory = folder;
		start.RedirectStandardInput = true;
		start.RedirectStandardOutput = true;
		using (Process host = Process.Start(start))
		{
			host.StandardInput.Write(string.Join("\n", commands) + "\n");
			// Closing the input gives the host its end of input, so it saves and stops after the
			// last command.
			host.StandardInput.Close();
			// Reading all the output before WaitForExit keeps the host from stalling on a full
			// output pipe.
			string screen = host.StandardOutput.ReadToEnd();
			host.WaitForExit();
			return screen;
		}
	}
}
