/*
 * Drives the game one feature per test. Game.Launch resets Host and clears PlayerPrefs unless
 * keepPrefs is set. It puts the scripts' writable static fields back to their start values, with
 * collections recreated empty. It also sends Console into a fresh Game.Output, loads a scene and
 * runs one frame. A test then advances frames through Host, presses buttons by name through
 * Game.Click, and asserts on objects found by name, on PlayerPrefs and on the captured output.
 * Statics, PlayerPrefs and Console are shared, so the assembly turns off test parallelisation and
 * these tests run one at a time.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Kayac.Lobi.SDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a feature of the game, through the scenes the player builds.</summary>
public class FeatureTests
{
	/// <summary>
	/// Game.Find, unlike GameObject.Find, also matches inactive objects, so this reports a hidden
	/// object as false instead of missing it; a name with no object at all makes First throw.
	/// </summary>
	static bool Shown(string name) => Game.Find(name).activeInHierarchy;
	static float Alpha(string name) => Game.Find(name).GetComponent<SpriteRenderer>().material.color.a;

	[Fact]
	public void SplashIsBlankForHalfASecondThenGameSceneFadesIn()
	{
		Game.Launch("SplashScene", prefs: ("splash", 0));
		// The runs of 0.46 and then 0.04 bracket the moment the splash sprite turns on. The next
		// 0.5 expects GameScene loaded with its fade image part-way, alpha strictly inside 0.01 to
		// 0.99. A further 1 expects the image hidden.
		Host.Run(0.46f);
		Assert.False(Shown("splashSprite"));
		Host.Run(0.04f);
		Assert.True(Shown("splashSprite"));
		Host.Run(0.5f);
		Assert.Equal("GameScene", Application.loadedLevelName);
		Assert.True(Shown("startFadeoutImage"));
		Assert.InRange(Alpha("startFadeoutImage"), 0.01f, 0.99f);
		Host.Run(1f);
		Assert.False(Shown("startFadeoutImage"));
	}

	[Fact]
	public void FirstLaunchShowsTheTutorialUntilItIsClosed()
	{
		Game.Launch();
		Assert.True(Shown("tutorialScreen"));
		Assert.False(Shown("startTapButton"));
		PlayerPrefs.DeleteAll();
		Host.Step();
		Assert.True(Shown("startTapButton"));
		// Game.Click fails the test, with the button name as its message, when Scenes.Click
		// returns false for the Type.member string.
		Game.Click("HUDContoller.closeTutorial");
		Assert.False(Shown("tutorialScreen"));
		Assert.True(Shown("StartScreen"));
	}

	[Fact]
	public void SettingsSwitchTheMusicOffAndOn()
	{
		Game.Launch();
		Assert.True(AudioController.titleBgm.isPlaying);
		Game.Click("HUDContoller.displaySettings");
		Assert.True(Shown("settingsScreen"));
		Game.Click("SettingSceneController.musicControl");
		Host.Step();
		Game.Click("HUDContoller.settingsToGame");
		Assert.False(AudioController.titleBgm.isPlaying);
		Assert.Equal("musicOffSprite", Game.Find("musicButton").GetComponent<Image>().sprite.name);
		Game.Click("SettingSceneController.musicControl");
		Host.Run(0.2f);
		Assert.True(AudioController.titleBgm.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
	}

	[Fact]
	public void StartingARunShowsTheScoreAndSwapsTheMusic()
	{
		Game.Launch();
		Game.StartRun();
		Assert.True(Shown("cur_score") && Shown("b_score") && Shown("_pauseButton"));
		Assert.False(Shown("StartScreen"));
		Assert.False(AudioController.titleBgm.isPlaying);
		Assert.True(AudioController.gameBgm.isPlaying);
	}

	[Fact]
	public void HoldingLiftsTheOrbBrightensTheGlowAndSpeedsTheCave()
	{
		Game.Launch();
		Host.Run(1f);
		// One second of frames before the run settles the orb at y 2.63, checked to three
		// decimals; after StartRun it must sit at x between 0 and 0.05.
		Assert.Equal(2.63f, Game.Orb.y, 3);
		Game.StartRun();
		Assert.InRange(Game.Orb.x, 0f, 0.05f);
		var body = Game.Find("Ball").GetComponent<Rigidbody2D>();
		float falling = body.velocity.y;
		Assert.True(falling < 0f);
		Host.Press();
		Host.Run(0.5f);
		Assert.True(body.velocity.y > falling);
		Assert.Equal(3f, BallController.getBgSpeed());
		Host.Run(0.5f);
		Assert.Equal(1f, Alpha("Glow"), 2);
		Host.Release();
		// After release the speed must still be 3 at 1.4 seconds and back to 1 by 1.6, so it must
		// drop within that 0.2 window.
		Host.Run(1.4f);
		Assert.Equal(3f, BallController.getBgSpeed());
		Host.Run(0.2f);
		Assert.Equal(1f, BallController.getBgSpeed());
	}

	[Fact]
	public void CaveSectionsScrollAndTheFirstIsRecycledPastTheEdge()
	{
		Game.Launch();
		var first = MapController.addedMaps[0];
		Assert.Equal(25.3f, first.transform.position.x, 2);
		Assert.Contains("easy", MapController.addedMaps[1].name);
		Game.StartRun();
		Host.Run(1f);
		Assert.True(first.transform.position.x < 25.3f);
		first.transform.position = new Vector3(-43f, 0f);
		var last = MapController.addedMaps[1].transform.position.x;
		Host.Step();
		// The stub Object's == is true for a destroyed object compared with null, so this checks
		// destruction rather than a null reference.
		Assert.True(first == null);
		Assert.Equal(2, MapController.addedMaps.Count);
		Assert.Contains("easy", MapController.addedMaps[1].name);
		// The new section must lie 68 minus 0.061 beyond the section that was last before the
		// frame, to one decimal. With last at 50.0, that is about 117.9.
		Assert.Equal(last + 68f - 0.061f, MapController.addedMaps[1].transform.position.x, 1);
	}

	[Fact]
	public void LightOrbsSpawnAtTheBarScrollInAndAreRemovedPastTheEdge()
	{
		Game.Launch();
		Game.StartRun();
		Game.Float();
		Host.Run(3f);
		GameObject light = null;
		// Steps up to 100 frames, one after each check, until some object's tag starts with enemy.
		// The first one found must be blue and placed at x 7.9 to 8.5 and y -4 to 4.
		for (int i = 0; i < 100 && light == null; i++, Host.Step()) light = Host.objects.FirstOrDefault(o => o.tag.StartsWith("enemy"));
		Assert.Equal("enemy_blue", light.tag);
		Assert.InRange(light.transform.position.x, 7.9f, 8.5f);
		Assert.InRange(light.transform.position.y, -4f, 4f);
		float x = light.transform.position.x;
		Host.Run(1f);
		Assert.True(light.transform.position.x < x - 0.9f);
		light.transform.position = new Vector3(-10.5f, 0f);
		Host.Step();
		Assert.True(light == null);
	}

	[Fact]
	public void CollectingAnOrbScoresScalesTheAuraAndSwapsTheColour()
	{
		Game.Launch();
		Game.Collect(5);
		Assert.Equal(1, CollisionController.getCurrentScore());
		Assert.True(AudioController.orbCollisionSE.isPlaying);
		Host.Step();
		Assert.DoesNotContain(Host.objects, o => o.tag == "enemy_green");
		Assert.Equal("light_green", Game.Find("Ball").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("lightScale_green", Game.Find("Scale").GetComponent<SpriteRenderer>().sprite.name);
		Host.Run(2f);
		// The aura reaches scale 1.5 two seconds after the first hit. A second hit three seconds
		// later keeps it above 1.4 for 2.5 seconds, and ten seconds on it has shrunk to 0.1.
		Assert.Equal(1.5f, Game.Find("Scale").transform.localScale.x, 2);
		Host.Run(3f);
		Game.Collect();
		Host.Run(2.5f);
		Assert.True(Game.Find("Scale").transform.localScale.x > 1.4f);
		Host.Run(10f);
		Assert.Equal(0.1f, Game.Find("Scale").transform.localScale.x, 2);
		Game.StartRun();
		// Both hits came before StartRun, yet the score text reads 2 once the run starts, so
		// points taken before the run carry into it.
		Assert.Equal("2", Game.Text("cur_score"));
	}

	[Fact]
	public void AnimatorStateCallbacksTurnTheColourChangeOffAndOn()
	{
		// Game.Launch is not called, so nothing is reset and this object joins whatever
		// Host.objects holds. Checking false after one callback and true after the other holds
		// whatever isChangeColor was before.
		var animator = new GameObject().AddComponent<Animator>();
		new onScaleUp().OnStateEnter(animator, new AnimatorStateInfo(), 0);
		Assert.False(BallController.isChangeColor);
		new ScaleUpExit().OnStateEnter(animator, new AnimatorStateInfo(), 0);
		Assert.True(BallController.isChangeColor);
	}

	[Fact]
	public void DistanceShowsOnEveryTenthMeter()
	{
		Game.Launch();
		Game.StartRun();
		Game.Float();
		var text = Game.Find("distanceText").GetComponent<Text>();
		// Each loop steps until DistanceCounter.meters reaches the next whole value, capped at
		// 1000 or 100 frames. Below ten the text stays empty, at ten it reads 10m, and at eleven
		// it still reads 10m.
		for (int i = 0; i < 1000 && DistanceCounter.meters < 9; i++) Host.Step();
		Assert.Equal("", text.text);
		for (int i = 0; i < 100 && DistanceCounter.meters < 10; i++) Host.Step();
		Assert.Equal("10m", text.text);
		for (int i = 0; i < 100 && DistanceCounter.meters < 11; i++) Host.Step();
		Assert.Equal("10m", text.text);
	}

	[Fact]
	public void PauseStopsPlayThenCountsThreeTwoOneAndResumes()
	{
		Game.Launch();
		Game.StartRun();
		Host.Press();
		Host.Run(0.3f);
		Game.Click("BallController.pauseGame");
		Host.Step();
		float glow = Alpha("Glow"), y = Game.Orb.y;
		Host.Run(1f);
		Assert.True(Shown("pauseScreen") && Shown("pauseImage"));
		Assert.Equal("playSprite", Game.Find("_pauseButton").GetComponent<Image>().sprite.name);
		Assert.Equal(glow, Alpha("Glow"));
		Assert.Equal(y, Game.Orb.y);
		Game.Click("BallController.pauseGame");
		var counted = new List<string>();
		var body = Game.Find("Ball").GetComponent<Rigidbody2D>();
		// During the countdown the body must be kinematic on every frame. A timer text is recorded
		// only when it differs from the last one recorded, so each number is kept once however
		// many frames it shows.
		while (BallController.getPauseStat())
		{
			Host.Step();
			Assert.True(body.isKinematic);
			if (Shown("pauseTimerObj") && counted.LastOrDefault() != Game.Text("pauseTimerObj")) counted.Add(Game.Text("pauseTimerObj"));
		}
		Assert.Equal(new[] { "3", "2", "1" }, counted);
		Host.Step();
		Assert.False(body.isKinematic);
		Assert.Equal("pauseSprite", Game.Find("_pauseButton").GetComponent<Image>().sprite.name);
		Assert.True(Alpha("Glow") > glow);
	}

	[Fact]
	public void HittingTheWallEndsTheRunWithTheResult()
	{
		Game.Launch();
		Game.StartRun();
		// The score is set straight to 5 before Crash; the result must show it as a new best,
		// store it as best_score and write it to the captured output.
		CollisionController._score = 5;
		Game.Crash();
		Assert.False(Game.Find("Ball").activeSelf);
		Assert.True(Shown("DeathEffect(Clone)"));
		Assert.True(Shown("resultScreen") && Shown("yellowBackground") && Shown("newBestScoreText"));
		Assert.Equal("5", Game.Text("res_new_b_score"));
		Assert.Matches("^[0-9]+m traveled$", Game.Text("distanceResultObj"));
		Assert.Equal(5, PlayerPrefs.GetInt("best_score"));
		Assert.True(AudioController.newBestBgm.isPlaying);
		Assert.False(AudioController.gameBgm.isPlaying);
		Assert.Contains("\"best\":5", Game.Output.ToString());
		Host.Run(1f);
		Assert.DoesNotContain(Host.objects, o => o.name == "DeathEffect(Clone)");
	}

	[Fact]
	public void RestartStartsANewRunWithTheButtonSound()
	{
		Game.Launch();
		Game.StartRun();
		Game.Collect();
		Game.Crash();
		var button = AudioController.buttonTap;
		Game.Click("HUDContoller.restartGame");
		Assert.True(button.isPlaying);
		Host.Step();
		Assert.Equal(0, CollisionController.getCurrentScore());
		Assert.False(CollisionController.isGameTerminated());
		Assert.True(Shown("Ball"));
		Game.Click("HUDContoller.setStartButtonTap");
		Host.Run(1f);
		Assert.True(HUDContoller.isGameStarted());
		Assert.Equal("Best 1", Game.Text("b_score"));
	}

	[Fact]
	public void ShareOpensTheAppOrAlertsWhenItIsMissing()
	{
		Game.Launch();
		// Only two of the three share apps are listed as installed, so the middle click must alert
		// instead of opening a URL; listing just that app later makes it open one. Each message
		// carries the last_score pref, 3.
		NativeWrapper.installedApps = new[] { "twitter", "line" };
		PlayerPrefs.SetInt("last_score", 3);
		Game.Click("SNSManager.postTwitterMessage");
		Game.Click("SNSManager.postFacebookMessage");
		Game.Click("SNSManager.sendLineMessage");
		string output = Game.Output.ToString();
		Assert.Contains("[OpenURL] twitter://post?message=Just%20scored%203%20points", output);
		Assert.Contains("[Alert] please install the application", output);
		Assert.Contains("[OpenURL] line://msg/text/Just%20scored%203%20points", output);
		NativeWrapper.installedApps = new[] { "facebook" };
		Game.Click("SNSManager.postFacebookMessage");
		Assert.Contains("[OpenURL] fb://publish/?text=Just%20scored%203%20points", Game.Output.ToString());
	}

	[Fact]
	public void RankingSignsUpAndShowsTheReportedBest()
	{
		Game.Launch();
		Assert.Contains("{\"signup\":\"player_", Game.Output.ToString());
		Game.StartRun();
		CollisionController._score = 7;
		Game.Crash();
		Game.Click("RankingManager.showLeaderboardUI");
		Assert.Matches("rinka_leaderboard 1\\. player_[0-9]+ 7", Game.Output.ToString());
	}

	[Fact]
	public void AdsComeFromAdMobOrOnJapaneseDevicesFromIMobile()
	{
		Game.Launch();
		AdController.showInterstitial();
		Assert.Contains("[Ad] AdMob banner YOUR_ADMOB_BANNER_UNIT_ID at Bottom", Game.Output.ToString());
		Assert.Contains("[Ad] AdMob interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID", Game.Output.ToString());
		// This second Launch also replaces Game.Output, so the asserts below see only text written
		// from this launch on, under the Japanese language setting.
		Game.Launch(language: SystemLanguage.Japanese);
		AdController.showInterstitial();
		Assert.Contains("[Ad] i-mobile YOUR_IMOBILE_BANNER_SPOT_ID NORMAL CENTER TOP", Game.Output.ToString());
		Assert.Contains("[Ad] i-mobile YOUR_IMOBILE_INTERSTITIAL_SPOT_ID full screen", Game.Output.ToString());
	}

	[Fact]
	public void FirstPlayCountsAsOneAndTheRatingAlertShows()
	{
		Game.Launch();
		Assert.Equal(1, GameUtils.getGamePlayCount());
		GameUtils.displayRateAlert();
		Assert.Contains("[Alert]  Rate Rinka!", Game.Output.ToString());
	}

	[Fact]
	public void MenusChangeScenesAndOpenTheReviewPage()
	{
		Game.Launch("StartScene");
		Host.Touch();
		Host.Step();
		Host.Step();
		Assert.Equal("GameScene", Application.loadedLevelName);
		Game.Click("MenuController.toReviewPage");
		Assert.Contains("[OpenURL] https://play.google.com/store/apps/details?id=com.example.cavegame", Game.Output.ToString());
		Game.Click("MenuController.toHelpScene");
		Host.Step();
		Assert.Equal("HelpScene", Application.loadedLevelName);
		Game.Click("MenuController.toStartScene");
		Host.Step();
		Host.Press();
		Host.Step();
		Host.Step();
		Assert.Equal("GameScene", Application.loadedLevelName);
	}

	[Fact]
	public void StoredScoresAndHelpersAnswerFromThePrefs()
	{
		Game.Launch();
		DebugHelper.setBestScoreTo(9);
		PlayerPrefs.SetInt("last_score", 4);
		Assert.Equal(4, GameUtils.getLastScorePref());
		Assert.Equal(9, GameUtils.getBestScorePref());
		GameUtils.resetScores();
		Assert.Equal(0, GameUtils.getBestScorePref());
		DebugHelper.setBestScoreTo(9);
		DebugHelper.resetScore();
		Assert.Equal(0, GameUtils.getBestScorePref() + GameUtils.getLastScorePref());
		DebugHelper.displayHardStages();
		Assert.Equal(30, CollisionController.getCurrentScore());
		DebugHelper.displayNormalStages();
		Assert.Equal(20, CollisionController.getCurrentScore());
		Assert.True(GameUtils.isPlayingFirstTime());
		Assert.False(GameUtils.isPlayingFirstTime());
		// With the list 1, 10, 20: 5 counts as between, 10 does not though it is in the list, and
		// neither does 25, which lies beyond the last value.
		Assert.True(GameUtils.isBetween(5f, new List<float> { 1f, 10f, 20f }));
		Assert.False(GameUtils.isBetween(10f, new List<float> { 1f, 10f, 20f }));
		Assert.False(GameUtils.isBetween(25f, new List<float> { 1f, 10f, 20f }));
		Assert.InRange(Game.Get<GameUtils>().genRandoms(3, 5), 3, 4);
		Assert.False(GameUtils.isIPad);
		Host.deviceModel = "iPad4,1";
		Assert.True(GameUtils.isIPad);
	}

	[Fact]
	public void ScreenshotIsAPngOfTheScreenSize()
	{
		Game.Launch();
		GameUtils.takeScreenshot();
		byte[] png = File.ReadAllBytes(Path.Combine(Game.Data, "screenshot.png"));
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
		Assert.Equal(new byte[] { 0, 0, 2, 128, 0, 0, 4, 112 }, png.Skip(16).Take(8));
		var texture = GameUtils.getScreenTexture();
		Assert.Equal((640, 1136), (texture.width, texture.height));
	}

	[Fact]
	public void FrameAndContactHooksRun()
	{
		Game.Launch();
		int prepared = LobiRec.preparedFrames;
		Host.Step();
		Assert.True(OnRenderCallback.rendered);
		Assert.Equal(prepared + 1, LobiRec.preparedFrames);
		Assert.Equal("stage", BarCollider.getObject().tag);
		Assert.NotNull(BarCollider.getTag());

		var ball = Game.Find("Ball");
		var test = new GameObject("Test").AddComponent<TestScript>();
		test.ballObject = ball;
		test.wallObject = Game.Find("Scale");
		// A right triangle with corners (0,0), (4,0) and (0,4) relative to (1,1), so in world
		// space (1,1), (5,1) and (1,5); its long side lies on x + y = 6.
		var area = new GameObject("Area").AddComponent<PolygonCollider2D>();
		area.transform.position = new Vector3(1f, 1f);
		area.points = new[] { new Vector2(0f, 0f), new Vector2(4f, 0f), new Vector2(0f, 4f) };
		var spawner = new GameObject("Spawner").AddComponent<LightPositionManager>();
		(spawner.obj, spawner.posObj, spawner.minX, spawner.maxX, spawner.minY, spawner.maxY) = (Game.Get<RandomLightController>().lightObjects[0], area.gameObject, 1f, 5f, 1f, 5f);
		Host.Run(2.1f);
		Assert.Contains("collision work!", Game.Output.ToString());
		// Single requires exactly one spawned blue light, and it must lie strictly inside the
		// triangle. For example, (2, 3) passes and (3, 3.5) fails because x + y = 6.5.
		var spawned = Host.objects.Single(o => o.name == "light_blue(Clone)").transform.position;
		Assert.True(spawned.x > 1f && spawned.y > 1f && spawned.x + spawned.y < 6f);
	}
}
