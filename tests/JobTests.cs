// One test a job of shared/JOBS.md, from the scene where a player meets it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Array = UnityScript.Lang.Array;

public class JobTests : Play
{
	[Fact]
	public void LogoShowsItsPartsInTurnThenLoadsSplash()
	{
		Prefs(("numberOfContinues", 2), ("showTutorial", 1));
		Load("logo");
		Run("wait 1.05");
		Assert.True(Find("pro").activeSelf);
		Assert.False(Find("to").activeSelf);
		Run("wait 0.2");
		Assert.True(Find("to").activeSelf);
		Assert.False(Find("pop").GetComponent<Renderer>().enabled);
		Run("wait 0.2");
		Assert.True(Find("pop").GetComponent<Renderer>().enabled);
		Assert.Contains("sound: pop", output.ToString());
		Run("wait 2.3");
		Assert.True(Find("to").GetComponent<Renderer>().material.color.a < 0.5f);
		Run("wait 0.6");
		Assert.Equal("splash", Scene);
		Assert.StartsWith("scene: logo\n2\n0\n", output.ToString());
		Assert.Equal(0, PlayerPrefs.GetInt("showTutorial", 1));
	}

	[Fact]
	public void DifficultyIsStoredAndTheTutorialLoads()
	{
		Load("splash");
		Run("press hard");
		Assert.Equal(3, PlayerPrefs.GetInt("difficulty"));
		Assert.Contains("sound: click", output.ToString());
		Assert.Equal("tutorial", Scene);
	}

	[Fact]
	public void TutorialShowsOnceThenIsSkipped()
	{
		Load("tutorial");
		Run("wait 0.1");
		Assert.Equal("tutorial", Scene);
		Run("press play");
		Assert.Equal("zymbols", Scene);
		Load("tutorial");
		Run("wait 0.1");
		Assert.Equal("zymbols", Scene);
	}

	[Fact]
	public void LevelStartsWithItsTextsThenColumnsTurnAndTimerTicks()
	{
		Prefs(("difficulty", 2));
		Load("zymbols");
		Run("wait 0.5");
		Assert.Equal("1", Find("level").GetComponent<TextMesh>().text);
		Assert.Equal("0", Text("points"));
		Assert.Equal("0 · 1", Text("maxPoints"));
		Assert.Equal("0:06", Text("timeLeft"));
		Assert.Equal(3, game.columnArray.length);
		Assert.Equal(6, ((Array)game.columnArray[2]).length);
		Assert.Equal(0, Find("levelBanner").transform.position.x);
		Assert.False(Find("stage").activeSelf);
		Run("wait 1.4");
		Assert.True(Find("stage").activeSelf);
		Assert.True(Find("timeLeft").activeSelf);
		Assert.False(Find("levelBanner").activeSelf);
		GameObject first = Symbol(0);
		Run("wait 1");
		Assert.NotSame(first, Symbol(0));
		Assert.Contains("sound: move", output.ToString());
		Run("wait 2");
		Assert.Equal("0:03", Text("timeLeft"));
		Assert.Contains("sound: tick\nsound: warning", output.ToString());
	}

	[Fact]
	public void LockingEveryColumnOnOneSymbolWinsTheRound()
	{
		Prefs(("difficulty", 1));
		Load("zymbols");
		Run("wait 2");
		Touch(Symbol(0));
		Assert.True((bool)game.columnLocks[0]);
		Assert.Contains("sound: lock", output.ToString());
		Run("wait 0.3");
		Assert.Equal(Symbol(1).transform.localScale.x * 0.9f, Symbol(0).transform.localScale.x, 3);
		Touch(Symbol(0));
		Assert.False((bool)game.columnLocks[0]);
		Run("touch 960 810");
		Assert.DoesNotContain(true, Enumerable.Range(0, 3).Select(c => game.columnLocks[c]));
		Touch(Symbol(0));
		int Matching() => Enumerable.Range(1, 2).FirstOrDefault(c => !(bool)game.columnLocks[c] && Equals(game.rowSymbols[c], game.rowSymbols[0]));
		for (int locked = 1; locked < 3; locked++)
		{
			Until(() => Matching() > 0);
			Touch(Symbol(Matching()));
		}
		Assert.True(game.wonRound);
		Assert.True(Find("fx").activeSelf);
		Assert.Contains("sound: win", output.ToString());
		Run("wait 1");
		Assert.True(game.playerPoints > 0);
		Assert.Equal(0, game.playerPoints % 5);
		Assert.Equal("+" + game.playerPoints + " points", Text("bonus"));
		Assert.Equal(2, PlayerPrefs.GetInt("playerLevel"));
		Assert.Equal(2, PlayerPrefs.GetInt("maxLevel1"));
		Assert.Equal(game.playerPoints, PlayerPrefs.GetInt("maxPoints1"));
		Game won = game;
		Run("wait 2.5");
		Assert.NotSame(won, game);
		Run("wait 0.1");
		Assert.Equal("2", Find("level").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void TimeUpAboveLevelThreeOffersAContinue()
	{
		Prefs(("difficulty", 2), ("playerLevel", 4));
		Load("zymbols");
		Until(() => Find("timesup").activeSelf);
		Assert.Contains("analytics: lastLevel level=4", output.ToString());
		Assert.Contains("sound: lose", output.ToString());
		Assert.False(Find("stage").activeSelf);
		Run("wait 0.5");
		Assert.Equal(0, Find("timesup").transform.position.x);
		Run("wait 2.4");
		Assert.Equal(18, Find("timesup").transform.position.x);
		Run("wait 0.2");
		Assert.Equal("continue", Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("numberOfContinues"));
		Assert.Equal(4, PlayerPrefs.GetInt("playerLevel"));
	}

	[Fact]
	public void ContinueResumesTheLevelOrStartsOver()
	{
		Prefs(("difficulty", 2), ("playerLevel", 5), ("playerPoints", 120));
		Load("continue");
		Run("wait 0.1");
		Assert.Equal("You reached level 5", Text("textReached"));
		Run("press continue", "wait 0.1");
		Assert.Equal("zymbols", Scene);
		Assert.Equal(5, game.playerLevel);
		Assert.Equal("120", Text("points"));
		Load("continue");
		Run("press clear");
		Assert.False(PlayerPrefs.HasKey("playerLevel"));
		Prefs(("playerLevel", 5), ("playerPoints", 120));
		Run("press new");
		Assert.Equal("splash", Scene);
		Assert.False(PlayerPrefs.HasKey("playerLevel") || PlayerPrefs.HasKey("playerPoints"));
	}

	[Fact]
	public void PauseStopsTimerAndTurnsAndResumeRestartsThem()
	{
		Prefs(("difficulty", 2));
		Load("zymbols");
		Run("wait 2", "press options");
		Assert.True(game.gamePaused);
		Assert.True(Find("pauseMenu").activeSelf);
		Run("wait 1.1");
		float timeLeft = game.timeLeft;
		GameObject first = Symbol(0);
		Run("wait 2");
		Assert.Equal(timeLeft, game.timeLeft);
		Assert.Same(first, Symbol(0));
		Touch(Find("resumeSprite"));
		Run("wait 0.6");
		Assert.False(Find("pauseMenu").activeSelf);
		Assert.False(game.gamePaused);
		Run("wait 1");
		Assert.True(game.timeLeft < timeLeft);
		Assert.NotSame(first, Symbol(0));
		Touch(Find("pause"));
		Assert.True(game.gamePaused);
		Run("wait 0.6", "press resume");
		Assert.False(game.gamePaused);
		Assert.False(Find("pauseMenu").activeSelf);
	}

	[Fact]
	public void MenuButtonsQuitAndFreshStartsClearWhatTheyClear()
	{
		(string, int)[] progress = { ("playerLevel", 3), ("playerPoints", 50), ("numberOfContinues", 1) };
		Prefs(progress);
		Load("zymbols");
		Game before = game;
		Run("wait 2", "press options", "press restart");
		Assert.NotSame(before, game);
		Assert.False(PlayerPrefs.HasKey("playerLevel") || PlayerPrefs.HasKey("playerPoints"));
		Assert.Equal(1, PlayerPrefs.GetInt("numberOfContinues"));
		Prefs(progress);
		before = game;
		Run("wait 2", "press options", "press new");
		Assert.NotSame(before, game);
		Assert.False(PlayerPrefs.HasKey("playerLevel"));
		Assert.Equal(0, PlayerPrefs.GetInt("numberOfContinues"));
		Prefs(progress);
		Run("wait 2", "press options", "press next", "wait 0.1");
		Assert.Equal(3, game.playerLevel);
		before = game;
		Run("wait 2", "press options", "press erase");
		Assert.Same(before, game);
		Assert.False(PlayerPrefs.HasKey("playerLevel") || PlayerPrefs.HasKey("numberOfContinues"));
		Prefs(("maxLevel1", 4));
		Run("press reset");
		Assert.Equal("splash", Scene);
		Assert.False(PlayerPrefs.HasKey("maxLevel1"));
		Prefs(progress);
		Run("wait 0.1");
		Assert.False(PlayerPrefs.HasKey("playerLevel"));
		Assert.Equal(0, PlayerPrefs.GetInt("numberOfContinues"));
		Prefs(progress);
		Load("tutorial");
		Run("wait 0.1");
		Assert.False(PlayerPrefs.HasKey("playerPoints"));
		Assert.Equal(0, PlayerPrefs.GetInt("numberOfContinues"));
		Prefs(progress);
		Load("zymbols");
		Run("wait 0.1", "quit");
		Assert.False(PlayerPrefs.HasKey("playerLevel") || PlayerPrefs.HasKey("playerPoints"));
	}

	[Fact]
	public void HighScoresSlideInWithEachDifficultyAndBackReloadsSplash()
	{
		Prefs(("maxLevel2", 4), ("maxPoints2", 90));
		Load("splash");
		Run("press scores", "wait 0.9");
		Assert.False(Find("highScores").activeSelf);
		Run("wait 0.2");
		Assert.True(Find("highScores").activeSelf);
		Assert.Equal(-600, Find("highScores").transform.position.y);
		string[] shown = { "maxLevel1", "maxLevel2", "maxLevel3", "maxScore1", "maxScore2", "maxScore3" };
		Assert.Equal(new[] { "1", "4", "1", "0", "90", "0" }, shown.Select(Text));
		Run("wait 0.6");
		Assert.Equal(0, Find("highScores").transform.position.y);
		Run("press back", "wait 0.3");
		Assert.Equal(600, Find("highScores").transform.position.y);
		Run("wait 0.3");
		Assert.False(Find("highScores").activeSelf);
		Assert.Equal(2, output.ToString().Split("scene: splash").Length - 1);
	}

	[Fact]
	public void HighScoresSlideTheTargetSetInsteadOfThePanel()
	{
		Load("splash");
		Find("highScores").GetComponent<Tweensition>().obj = Find("scores");
		Run("press scores", "wait 1.1");
		Assert.Equal(-600, Find("scores").transform.position.y);
		Assert.Equal(0, Find("highScores").transform.position.y);
		Run("wait 0.6");
		Assert.Equal(0, Find("scores").transform.position.y);
	}

	[Fact]
	public void EyesBlinkAndOpenAgain()
	{
		Load("splash");
		List<string> seen = new List<string>();
		for (int frame = 0; frame < 50; frame++)
		{
			Engine.Frame();
			seen.Add(Find("eyes").GetComponent<SpriteRenderer>().sprite.name);
		}
		int blink = seen.IndexOf("eyesBlink");
		Assert.True(blink >= 0);
		Assert.Contains("eyes", seen.Skip(blink));
		Assert.Equal("eyes", seen.Last());
	}

	[Fact]
	public void LabelFollowsTheBannersHeight()
	{
		Load("zymbols");
		Run("wait 0.1");
		Find("levelBanner").transform.position = new Vector3(0, 3, 0);
		Run("wait 0.02");
		Assert.Equal(3, Find("levelLabel").transform.localPosition.y);
	}

	[Fact]
	public void WebsiteOpensTheStudioPage()
	{
		Load("zymbols");
		Run("wait 2", "press options", "press website");
		Assert.Contains("open: http://studio.example/game.htm", output.ToString());
	}
}
