// The rules that the jobs rest on, related cases grouped.
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
	[Fact]
	public void TimeAndHighScoreSlotFollowDifficultyAndLevel()
	{
		(int difficulty, int level, float time)[] cases = { (1, 1, 7), (2, 1, 6), (3, 1, 5), (1, 4, 9), (2, 6, 8), (3, 8, 7) };
		foreach ((int difficulty, int level, float time) in cases)
		{
			PlayerPrefs.DeleteAll();
			Prefs(("difficulty", difficulty), ("playerLevel", level), ("maxPoints" + difficulty, difficulty * 10));
			Load("zymbols");
			Run("wait 0.1");
			Assert.Equal(time, game.timeLeft);
			Assert.Equal(difficulty * 10 + " · 1", Text("maxPoints"));
		}
		Assert.Equal(0.5f, game.turnLength);
	}

	[Fact]
	public void BonusPointsPerSecondFollowDifficulty()
	{
		foreach ((int difficulty, int points) in new[] { (1, 15), (2, 30), (3, 60) })
		{
			Prefs(("difficulty", difficulty), ("playerPoints", 0));
			Load("zymbols");
			Run("wait 0.1");
			game.timeLeft = 3;
			game.scoreAgain();
			Run("wait 0.5");
			Assert.Equal(points, game.playerPoints);
			Assert.Equal(points, PlayerPrefs.GetInt("maxPoints" + difficulty));
		}
	}

	[Fact]
	public void NoWinWhileAColumnIsUnlockedOrTheLockedSymbolsDiffer()
	{
		Prefs(("difficulty", 2));
		Load("zymbols");
		Run("wait 0.1");
		game.gamePaused = true;
		for (int column = 0; column < 3; column++)
		{
			game.rowSymbols[column] = "zymbol1";
			game.columnLocks[column] = column < 2;
		}
		game.shrinkIcons(0, 1);
		Assert.False(game.wonRound);
		game.columnLocks[2] = true;
		game.rowSymbols[2] = "zymbol2";
		game.shrinkIcons(2, 1);
		Assert.False(game.wonRound);
		game.rowSymbols[2] = "zymbol1";
		game.shrinkIcons(2, 1);
		Assert.True(game.wonRound);
	}

	[Fact]
	public void ContinueOnlyAboveLevelThreeAndOnHardOnlyOnce()
	{
		(int difficulty, int level, int continues, string scene)[] cases = { (2, 3, 0, "zymbols"), (3, 5, 0, "continue"), (3, 5, 1, "zymbols") };
		foreach ((int difficulty, int level, int continues, string scene) in cases)
		{
			Prefs(("difficulty", difficulty), ("playerLevel", level), ("numberOfContinues", continues));
			Load("zymbols");
			Until(() => Find("timesup").activeSelf);
			Run("wait 3.1");
			Assert.Equal(scene, Scene);
			Assert.Equal(scene == "continue", PlayerPrefs.HasKey("playerLevel"));
		}
	}

	[Fact]
	public void HighScoresAreKeptPerDifficultyAndOnlyWhenHigher()
	{
		Prefs(("difficulty", 1), ("maxLevel1", 5), ("maxPoints1", 100), ("playerLevel", 2));
		Load("zymbols");
		Run("wait 0.1");
		game.timeLeft = 1;
		game.scoreAgain();
		Run("wait 0.2");
		Assert.Equal(10 / 2, game.playerPoints);
		Assert.Equal(100, PlayerPrefs.GetInt("maxPoints1"));
		Assert.Equal(5, PlayerPrefs.GetInt("maxLevel1"));
		game.playerLevel = 6;
		game.setMaxPoints();
		Assert.Equal(6, PlayerPrefs.GetInt("maxLevel1"));
		Assert.False(PlayerPrefs.HasKey("maxLevel2") || PlayerPrefs.HasKey("maxPoints3"));
	}

	[Fact]
	public void LevelPatternsFollowLevelModuloFour()
	{
		(int level, bool alternate, bool stagger, int columns)[] cases = { (1, false, false, 3), (2, true, false, 3), (3, false, true, 3), (4, true, true, 3), (5, false, false, 4) };
		foreach ((int level, bool alternate, bool stagger, int columns) in cases)
		{
			Prefs(("playerLevel", level));
			Load("zymbols");
			Run("wait 0.1");
			Assert.Equal((alternate, stagger, stagger, columns), (game.alternate, game.stagger, Find("bg2").activeSelf, game.columnArray.length));
		}
	}
}
