/*
 * Drives the game through Program's text commands and the engine's frame loop, then checks
 * component fields, PlayerPrefs, leaderboards, printed console output and the objects in
 * Engine.objects. The engine, Program's command table, PlayerPrefs and the leaderboards are all
 * static, so parallel runs are turned off. Each test begins with Program.Load, which rebuilds the
 * scene on the first frame. PlayerPrefs and the leaderboards carry over from earlier tests, so a
 * test that reads a saved key either sets it first or reads what the game just wrote.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	static T Find<T>() where T : Component
	{
		return Object.FindObjectOfType<T>();
	}

	/// <summary>
	/// Unlike Find, this returns every active match. The hidden weapon and effect templates are
	/// skipped, so only copies count, and destroyed objects are already gone after each frame.
	/// </summary>
	static List<GameObject> Shots<T>() where T : Component
	{
		return Engine.objects.FindAll(o => o.active && o.GetComponent<T>() != null);
	}

	/// <summary>
	/// Swaps Console.Out for a buffer while the action runs and returns what the action printed.
	/// </summary>
	static string Output(System.Action action)
	{
		StringWriter output = new StringWriter();
		TextWriter console = System.Console.Out;
		System.Console.SetOut(output);
		action();
		System.Console.SetOut(console);
		return output.ToString();
	}

	[Fact]
	public void StartLoadsTheBattle()
	{
		Program.Load("game_main");
		Assert.StartsWith("game_ep01 |", Program.Run("start"));
	}

	[Fact]
	public void BattleShowsTheSavedLevel()
	{
		PlayerPrefs.SetInt("lv", 4);
		Program.Load("game_ep01");
		Assert.Equal("LEVEL 4", Find<lv_txt>().txtLv.text);
	}

	[Fact]
	public void ChargeBouncesAndReleaseThrowsWithWindAndHandsOverTheTurn()
	{
		Program.Load("game_ep01");
		player_atk atk = Find<player_atk>();
		wind_setRo wind = Find<wind_setRo>();
		wind.windNum = -1;
		wind.wind = 100;
		Program.Run("atk 2");
		Assert.Equal(80, atk.slider.value);
		// The atk command is hidden once the throw starts.
		Assert.StartsWith("refused", Program.Run("atk 1"));
		Program.Run("wait 0.3");
		Vector3 velocity = Shots<weapon_atk>().Single().GetComponent<Rigidbody>().velocity;
		// The expected x velocity follows the formula: (3.8, 5.5, 0) has length about 6.685,
		// giving an x share of about 0.568. Power 80 times 5 plus wind -1 times 100 gives 300, and
		// AddForce's factor of 0.02 turns that into 6, so x is about 3.41. Gravity changes only y.
		Assert.Equal(3.8f / new Vector3(3.8f, 5.5f, 0).magnitude * (80 * 5 - 100) * 0.02f, velocity.x, 3);
		Assert.NotEqual(0, wind.windNum);
		Program.Run("wait 2.4");
		// By about 2.7 s after the release, the opponent has thrown back.
		Assert.NotEmpty(Shots<weapon2_atk>());
	}

	[Fact]
	public void SkillsShapeOneShotEachAndFallBackToTheBasicShot()
	{
		Program.Load("game_ep01");
		Program.Run("skill1");
		Program.Run("atk 1");
		Program.Run("wait 0.4");
		Assert.Equal(3, Shots<weapon_atk>().Count);
		Assert.StartsWith("refused", Program.Run("skill1"));
		// The empty string runs no command, so the last round fires the basic shot. Waiting 3 s
		// first lets the turn come back to the player.
		foreach (string skill in new[] { "skill2", "skill3", "" })
		{
			Program.Run("wait 3");
			Program.Run(skill);
			Program.Run("atk 1");
			Program.Run("wait 0.35");
			GameObject shot = Shots<weapon_atk>().Last();
			Assert.Equal(skill == "skill2" ? 5 : skill == "skill3" ? 3 : 1, shot.transform.localScale.x);
			Assert.Equal(skill == "skill3" ? 50 : 0, shot.GetComponent<weapon_atk>().ro);
		}
	}

	[Fact]
	public void HealRestoresFullHpOnce()
	{
		Program.Load("game_ep01");
		player_hp hp = Find<player_hp>();
		hp.hp = 30;
		Program.Run("heal");
		Assert.Equal(100, hp.hp);
		Assert.Equal(100, hp.slider.value);
		Assert.StartsWith("refused", Program.Run("heal"));
	}

	[Fact]
	public void OpponentThrowsAtThePlayerThenGivesTheTurnBack()
	{
		Program.Load("game_ep01");
		Program.Run("atk 1");
		Program.Run("wait 2.2");
		// The opponent fires between 2.2 s and 2.7 s after the player's throw, and its shots move
		// toward negative x, where the player stands. "wait 0" runs no frame and just reads the
		// screen.
		Assert.Empty(Shots<weapon2_atk>());
		Program.Run("wait 0.5");
		Assert.All(Shots<weapon2_atk>(), o => Assert.True(o.GetComponent<Rigidbody>().velocity.x < 0));
		Assert.NotEmpty(Shots<weapon2_atk>());
		Assert.Contains("buttons: atk", Program.Run("wait 0"));
	}

	[Fact]
	public void ShotHitsTheOpponentAndSpinsOnTheWay()
	{
		Program.Load("game_ep01");
		Program.Run("atk 1");
		Program.Run("wait 0.3");
		Transform shot = Shots<weapon_atk>().Single().transform;
		float spin = shot.eulerAngles.y;
		// 0.0167 s rounds to one frame, in which the shot is expected to turn 8 degrees about y.
		Program.Run("wait 0.0167");
		Assert.Equal((spin + 8) % 360, shot.eulerAngles.y, 3);
		Program.Run("wait 1.5");
		// A hit costs 10 HP, removes the shot and leaves one effect copy.
		Assert.Equal(90, Find<player2_hp>().hp);
		Assert.Contains("HP 100 vs 90", Program.ScreenLine());
		Assert.Empty(Shots<weapon_atk>());
		Assert.Single(Shots<eff_del>());
	}

	[Fact]
	public void ProjectilesHurtOnlyTheirTarget()
	{
		Program.Load("game_ep01");
		GameObject player = GameObject.FindWithTag("Player");
		// Both copies sit on the player. Only the opponent's weapon hurts the player and
		// disappears; the player's own copy is left.
		GameObject own = (GameObject)Object.Instantiate(Find<player_atk>().weapon[0], player.transform.position, Quaternion.identity);
		Object.Instantiate(Find<player2_atk>().weapon[0], player.transform.position, Quaternion.identity);
		Program.Run("wait 0.0167");
		Assert.Equal(90, Find<player_hp>().hp);
		Assert.Equal(new[] { own }, Shots<Rigidbody>());
	}

	[Fact]
	public void EffectsRemoveThemselvesAfterFiveSeconds()
	{
		Program.Load("game_ep01");
		// Instantiate makes the copy active even though the template is hidden.
		Object.Instantiate(Find<player_atk>().weapon[0].GetComponent<weapon_atk>().effBomb, new Vector3(0, 0, 0), Quaternion.identity);
		Program.Run("wait 4.9");
		Assert.Single(Shots<eff_del>());
		Program.Run("wait 0.2");
		Assert.Empty(Shots<eff_del>());
	}

	[Fact]
	public void WindRerollsAndTurnsItsVanes()
	{
		Program.Load("game_ep01");
		wind_setRo wind = Find<wind_setRo>();
		HashSet<int> directions = new HashSet<int>();
		// Taking 200 rolls makes it almost certain that both directions turn up.
		for (int i = 0; i < 200; i++)
		{
			wind.ranWind();
			directions.Add(wind.windNum);
			Assert.InRange(wind.wind, 10, 149);
		}
		Assert.Equal(new HashSet<int> { -1, 1 }, directions);
		wind.windNum = 1;
		wind.wind = 60;
		float mill = wind.PiRo.transform.eulerAngles.y;
		Program.Run("wait 0.0167");
		// One frame with wind +60 is expected to turn the mill 10 degrees.
		Assert.Equal((mill + 10) % 360, wind.PiRo.transform.eulerAngles.y, 2);
		Program.Run("wait 1");
		Assert.Equal(130, wind.MainRo.transform.eulerAngles.y);
		wind.windNum = -1;
		Program.Run("wait 2");
		Assert.Equal(220, wind.MainRo.transform.eulerAngles.y);
	}

	[Fact]
	public void ZeroHpDiesOnceAndSavesWhoWon()
	{
		Program.Load("game_ep01");
		Find<player2_hp>().hp = 0;
		Program.Run("wait 0.1");
		Assert.Single(GameObject.FindWithTag("player02").GetComponent<Animator>().triggers, "die");
		Assert.Equal(1, PlayerPrefs.GetInt("win"));
		Assert.EndsWith("| NEXT LEVEL", Program.ScreenLine());
		Program.Load("game_ep01");
		Find<player_hp>().hp = 0;
		Program.Run("wait 0.1");
		Assert.Single(GameObject.FindWithTag("Player").GetComponent<Animator>().triggers, "die");
		Assert.Equal(0, PlayerPrefs.GetInt("win"));
		Assert.EndsWith("| RETRY", Program.ScreenLine());
	}

	[Fact]
	public void NextRaisesTheLevelOnAWinAndResetsItOnALoss()
	{
		// A win from level 3 raises both the level and the best level to 4. A loss then resets the
		// level to 1 but keeps the best level at 4.
		PlayerPrefs.SetInt("lv", 3);
		PlayerPrefs.SetInt("lvmax", 3);
		Program.Load("game_ep01");
		Assert.StartsWith("refused", Program.Run("next"));
		Find<player2_hp>().hp = 0;
		Program.Run("wait 0.1");
		Assert.Contains("LEVEL 4", Program.Run("next"));
		Assert.Equal(4, PlayerPrefs.GetInt("lvmax"));
		Find<player_hp>().hp = 0;
		Program.Run("wait 0.1");
		Assert.Contains("LEVEL 1", Program.Run("next"));
		Assert.Equal(4, PlayerPrefs.GetInt("lvmax"));
	}

	[Fact]
	public void PauseTogglesThePanelRetriesAndLeaves()
	{
		Program.Load("game_ep01");
		// The resume button hangs on the hidden pause panel, so the command is refused until pause
		// shows it.
		Assert.StartsWith("refused", Program.Run("resume"));
		Assert.EndsWith("pause resume retry menu", Program.Run("pause"));
		Assert.EndsWith("cam pause", Program.Run("resume"));
		Program.Run("pause");
		Find<player_hp>().hp = 50;
		Program.Run("retry");
		Assert.Equal(100, Find<player_hp>().hp);
		Program.Run("pause");
		Assert.StartsWith("game_main |", Program.Run("menu"));
	}

	[Fact]
	public void CameraCyclesItsViews()
	{
		Program.Load("game_ep01");
		// Each press moves to the next view; the fourth returns to the start pose (-0.82, 1.955,
		// -2.699), printed rounded.
		Assert.Contains("camera (-3.10, 1.84, -1.10)", Program.Run("cam"));
		Assert.Contains("camera (-4.24, 2.95, 0.00)", Program.Run("cam"));
		Assert.Contains("camera (2.12, 2.12, -3.61)", Program.Run("cam"));
		Assert.Contains("camera (-0.82, 1.96, -2.70)", Program.Run("cam"));
	}

	[Fact]
	public void CornerButtonsSwapCharactersAndWrap()
	{
		Program.Load("game_main");
		// The clicks land at y 10 near the right edge of the fixed 1280-pixel screen. x 1140 steps
		// the first set and x 1100 the second, and the first set wraps from 3 back to 1 on its
		// third step.
		Assert.Contains("| dog 2 | cat 1 |", Program.Run("click 1140 10"));
		Assert.Contains("| dog 2 | cat 2 |", Program.Run("click 1100 10"));
		Program.Run("click 1140 10");
		Assert.Contains("| dog 1 | cat 2 |", Program.Run("click 1140 10"));
		Program.Load("game_ep01");
		// In the battle, x 1140 and x 1100 step the hero and the rival, and x 1270 steps the
		// crowd.
		Assert.Contains("| hero 2 | rival 1 | crowd 1 |", Program.Run("click 1140 10"));
		Assert.Contains("| hero 2 | rival 2 | crowd 1 |", Program.Run("click 1100 10"));
		Assert.Contains("| hero 2 | rival 2 | crowd 2 |", Program.Run("click 1270 10"));
	}

	[Fact]
	public void BodyGetsOneOfTheMaterials()
	{
		Program.Load("game_ep01");
		GameObject player = GameObject.FindWithTag("Player");
		Assert.Contains(player.GetComponent<Renderer>().material, player.GetComponent<player_randomMat>().matBody);
	}

	[Fact]
	public void EveryThirdCallShowsAVideo()
	{
		PlayerPrefs.SetInt("ads", 0);
		Program.Load("game_ep01");
		ads_loading ads = Find<ads_loading>();
		// With the counter starting at 0, four calls are expected to show two completed videos.
		string output = Output(() => { ads.showADS(); ads.showADS(); ads.showADS(); ads.showADS(); });
		Assert.Equal(2, output.Split('\n').Count(l => l.StartsWith("Video completed")));
		Assert.Equal(4, PlayerPrefs.GetInt("ads"));
	}

	[Fact]
	public void RankPostsTheBestLevel()
	{
		PlayerPrefs.SetInt("lvmax", 3);
		Program.Load("game_main");
		Program.Run("rank");
		// Any board that holds the best level of 3 passes, since the board name is not checked.
		Assert.Contains(GameCenterPlatform.boards.Values, scores => scores.ContainsValue(3));
	}

	[Fact]
	public void RateOpensTheStoreOfThePlatform()
	{
		Program.Load("game_main");
		// Application.platform is a plain static field here, so the test can pick the platform; it
		// stays changed for later tests.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Assert.Contains("open https://itunes.apple.com/", Output(() => Program.Run("rate")));
		Application.platform = RuntimePlatform.Android;
		Assert.Contains("open https://play.google.com/", Output(() => Program.Run("rate")));
	}

	[Fact]
	public void BotShowsTheWinPanelAtZeroHp()
	{
		Program.Load("game_main");
		bot_hp bot = new GameObject("bot").AddComponent<bot_hp>();
		bot.slider = new GameObject("bar").AddComponent<UnityEngine.UI.Slider>();
		bot.paWin = new GameObject("panel");
		bot.paWin.SetActive(false);
		bot.hp = 0;
		// One direct step of 0.1 s awakens, starts and updates the hand-built bot in the same
		// frame.
		Engine.Step(0.1f);
		Assert.True(bot.paWin.active);
	}
}
