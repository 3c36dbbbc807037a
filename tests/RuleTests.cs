/*
 * Each test relaunches the game through a test host, optionally keeping or seeding preferences. It
 * then writes static state such as CollisionController._score, HUDContoller.isNewBest or
 * Host.random straight into the game, and steps simulated frames, time or clicks to reach one
 * branch. The checks read back preferences, active objects, label text and the logged output.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the features rest on, each with the cases that tell its branches apart.</summary>
public class RuleTests
{
	/// <summary>Sends the first section past the edge and answers the name of the one that replaces it.</summary>
	static string NextSection(int score)
	{
		CollisionController._score = score;
		// Moving the first section to x = -43 makes the next step replace it. The replacement is
		// read from the end of addedMaps.
		MapController.addedMaps[0].transform.position = new Vector3(-43f, 0f);
		Host.Step();
		return MapController.addedMaps.Last().name;
	}

	[Fact]
	public void SectionPoolsFollowTheScore()
	{
		Game.Launch();
		// Fifteen still gives an easy section and sixteen a normal one.
		Assert.Contains("easy", NextSection(15));
		Assert.Contains("normal", NextSection(16));
		Assert.Contains("normal", NextSection(30));
		Assert.Contains("hard", NextSection(40));
		var hard = new[] { "hard", "stage_normal_3", "stage_normal_4", "stage_normal_6" };
		// At 50, each of four draws must be a hard section or one of the three named normal
		// stages.
		for (int i = 0; i < 4; i++) Assert.Contains(hard, h => NextSection(50).Contains(h));
		Assert.Equal(5, Game.Get<MapController>().hardMaps.Count);
		// At 51, twelve draws must include at least one name outside that set, so the pool is
		// wider than at 50.
		var anySection = Enumerable.Range(0, 12).Select(i => NextSection(51)).ToList();
		Assert.Contains(anySection, name => !hard.Any(name.Contains));
	}

	[Fact]
	public void LightPoolsFollowTheScore()
	{
		Game.Launch();
		Game.StartRun();
		Game.Float();
		// Each key is the lowest score of a range, and its value lists the colours allowed there.
		// For example, a score of 8 may give blue or green.
		var pools = new Dictionary<int, string[]>
		{
			[0] = new[] { "blue" }, [8] = new[] { "blue", "green" }, [13] = new[] { "green" }, [18] = new[] { "yellow" },
			[23] = new[] { "yellow", "orange" }, [28] = new[] { "orange" }, [35] = new[] { "red" }, [45] = new[] { "pink", "red" },
		};
		foreach (var pool in pools)
		{
			// Old lights are destroyed, so the first one found is spawned under the new score.
			foreach (var old in Host.objects.Where(o => o.tag.StartsWith("enemy"))) Object.Destroy(old);
			CollisionController._score = pool.Key;
			GameObject light = null;
			// Up to 250 frames are stepped until a light appears, and the loop's increment runs
			// Host.Step after each miss. If none appears, light stays null and the next line
			// throws.
			for (int i = 0; i < 250 && light == null; i++, Host.Step()) light = Host.objects.FirstOrDefault(o => o.tag.StartsWith("enemy"));
			// The first six characters of the tag are dropped, leaving the colour.
			Assert.Contains(light.tag.Substring(6), pool.Value);
		}
	}

	[Fact]
	public void OnlyAPositiveScoreAboveTheBestIsANewBest()
	{
		Game.Launch();
		Game.StartRun();
		Game.Crash();
		// A first run that crashes at zero stores no best and shows the red screen.
		Assert.False(PlayerPrefs.HasKey("best_score"));
		Assert.True(Game.Find("redBackground").activeSelf && Game.Find("gameoverText").activeSelf);
		Assert.False(Game.Find("yellowBackground").activeSelf);

		Game.Launch(keepPrefs: true, prefs: ("best_score", 5));
		Game.StartRun();
		CollisionController._score = 3;
		Game.Crash();
		// A score of 3 under a stored best of 5 is saved only as the last score.
		Assert.Equal((3, 5), (PlayerPrefs.GetInt("last_score"), PlayerPrefs.GetInt("best_score")));
		Assert.Equal("Best 5", Game.Text("res_b_score"));
		Assert.True(Game.Find("redBackground").activeSelf);
		Assert.DoesNotContain("\"best\"", Game.Output.ToString());

		Game.Launch(keepPrefs: true);
		Game.StartRun();
		CollisionController._score = 6;
		Game.Crash();
		// A score of 6 beats the kept best of 5, so it is stored and the yellow new-best screen
		// shows.
		Assert.Equal(6, PlayerPrefs.GetInt("best_score"));
		Assert.True(HUDContoller.isNewBest && Game.Find("yellowBackground").activeSelf);
	}

	[Fact]
	public void PlayCountStopsAtTwentyAndTheRatingShowsOnPlaysFiveAndTen()
	{
		// Each tuple holds the stored count, the count expected after launch, and whether the
		// rating prompt appears. For example, 4 becomes 5 and prompts, while 20 stays 20.
		foreach (var (before, play, rating) in new[] { (3, 4, false), (4, 5, true), (9, 10, true), (10, 11, false), (19, 20, false), (20, 20, false) })
		{
			Game.Launch(prefs: ("playcount", before));
			Assert.Equal(play, GameUtils.getGamePlayCount());
			Game.StartRun();
			Game.Crash();
			Host.Step();
			Assert.Equal(rating, Game.Output.ToString().Contains("Rate Rinka!"));
		}
	}

	/// <summary>Always the lowest value, so the one-in-five draw for an interstitial always wins.</summary>
	class Lowest : System.Random
	{
		public override int Next(int minValue, int maxValue) => minValue;
		public override double NextDouble() => 0.0;
	}

	[Fact]
	public void InterstitialShowsOnlyAfterMoreThanTwoPlays()
	{
		// A stored count of 1 becomes two plays after launch and shows no ad. A stored count of 2
		// becomes three plays, and the ad shows.
		foreach (var (before, shown) in new[] { (1, false), (2, true) })
		{
			Game.Launch(prefs: ("playcount", before));
			// The generator is set after launch, so draws during the run use it.
			Host.random = new Lowest();
			Game.StartRun();
			Game.Crash();
			Host.Run(0.6f);
			Assert.Equal(shown, Game.Output.ToString().Contains("[Ad] AdMob interstitial"));
		}
	}

	[Fact]
	public void SocialMessageFollowsTheLanguageAndTheNewBest()
	{
		Game.Launch(prefs: new[] { ("last_score", 3), ("best_score", 8) });
		Assert.Equal("Just scored 3 points in Rinka.Anyone up to beat my best score of 8? http://rinka.game.example/en/", GameUtils.getSocialMessage());
		// Setting isNewBest changes the English text from challenging the stored best to asking
		// for a match.
		HUDContoller.isNewBest = true;
		Assert.Equal("Just scored 3 points in Rinka.Can anyone match this? http://rinka.game.example/en/", GameUtils.getSocialMessage());
		Host.language = SystemLanguage.Japanese;
		// In Japanese, the new-best message quotes the best score of 8, and the plain message
		// quotes the last score of 3.
		Assert.Equal("[Rinka]獲得スコア8で自己ベスト更新したよ！http://rinka.game.example/", GameUtils.getSocialMessage());
		HUDContoller.isNewBest = false;
		Assert.Equal("[Rinka]でスコア3獲得！http://rinka.game.example/", GameUtils.getSocialMessage());
	}

	[Fact]
	public void MusicSettingOffSilencesEverySound()
	{
		Game.Launch(prefs: ("music", 0));
		Game.Click("HUDContoller.displaySettings");
		Game.Click("HUDContoller.settingsToGame");
		Game.StartRun();
		Game.Click("BallController.pauseGame");
		Game.Click("BallController.pauseGame");
		Host.Run(3.1f);
		Game.Collect();
		CollisionController._score = 9;
		Game.Crash();
		var sources = new[] { AudioController.titleBgm, AudioController.gameBgm, AudioController.terminationSE, AudioController.tapSE, AudioController.orbCollisionSE, AudioController.buttonTap, AudioController.newBestBgm };
		// The new-best path is confirmed as reached, so its music had a chance to play.
		Assert.True(HUDContoller.isNewBest);
		Assert.DoesNotContain(sources, s => s.isPlaying);
	}

	[Fact]
	public void ScoreStepsByTenMillionOncePastTenMillion()
	{
		Game.Launch();
		Game.StartRun();
		Game.Float();
		CollisionController._score = 9999999;
		Game.Collect();
		// From 9999999, one collect reaches 10000000. The next collect adds 1, and the one after
		// adds ten million, giving 20000001.
		Assert.Equal(10000000, CollisionController.getCurrentScore());
		Game.Collect();
		Assert.Equal(10000001, CollisionController.getCurrentScore());
		Game.Collect();
		Assert.Equal(20000001, CollisionController.getCurrentScore());
	}

	[Fact]
	public void SecondLaunchKeepsTheBestAndThePlayCountAndSkipsTheTutorial()
	{
		Game.Launch();
		Game.StartRun();
		CollisionController._score = 4;
		Game.Crash();
		Game.Launch(keepPrefs: true);
		Assert.Equal("Best 4", Game.Text("b_score"));
		// The second launch counts as play two.
		Assert.Equal(2, GameUtils.getGamePlayCount());
		Assert.False(Game.Find("tutorialScreen").activeSelf);
		Assert.True(Game.Find("StartScreen").activeSelf && Game.Find("startTapButton").activeSelf);
	}
}
