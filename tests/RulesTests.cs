/*
 * Tests the save, unlock and result rules by driving the singletons through mode switches and
 * reading back totals, times, level locks and saved strings. SceneManager.I picks which mode's
 * progress UserPreferences.I shows. Boot() reloads the game, to show that saved values survive.
 * Statistics rounds are checked for best values and clamped counts, and the store is checked for
 * reading ownership from saved preferences.
 */
using UnityEngine;
using Xunit;

/// <summary>The progress and result rules, called directly on the booted game's objects.</summary>
public class RulesTests : GameTest
{
	static UserPreferences Prefs => UserPreferences.I;

	[Fact]
	public void EachModeSavesAndLoadsItsOwnProgress()
	{
		// This score goes to the starting mode. Unlimited mode then shows a total of 0, and the
		// 700 comes back after setLimited and again after a reboot.
		Prefs.updateScore(700);
		SceneManager.I.setUnlimited();
		Assert.Equal(0, Prefs.getTotal());
		Prefs.updateTime(42);
		SceneManager.I.setLimited();
		Assert.Equal(700, Prefs.getTotal());
		Boot();
		Assert.Equal(700, Prefs.getTotal());
		SceneManager.I.setUnlimited();
		Assert.Equal(42, Prefs.levels[0].time_);
	}

	[Fact]
	public void ResetClearsOnlyThisModesProgress()
	{
		SceneManager.I.setControlScheme("Cat");
		SceneManager.I.setUnlimited();
		Prefs.updateTime(42);
		SceneManager.I.setLimited();
		Prefs.updateScore(700);
		Prefs.reset();
		Assert.Equal(0, Prefs.getTotal());
		SceneManager.I.setUnlimited();
		Assert.Equal(42, Prefs.levels[0].time_);
		Assert.Equal("Cat", Prefs.contrScheme);
	}

	[Fact]
	public void TimedLevelsOpenWhenTheSavedTotalReachesTheirCondition()
	{
		// The totals 1000+999 = 1999 keep levels[3] locked, while 1000+1000 = 2000 opens it, so
		// its condition is above 1999 and at most 2000.
		Prefs.userPrefs.levels = new[] { "1000", "999", "0" };
		Prefs.updateLevelsInfo();
		Assert.True(Prefs.levels[3].@lock);
		Assert.Equal(1999, Prefs.getTotal());
		Prefs.userPrefs.levels = new[] { "1000", "1000", "0" };
		Prefs.updateLevelsInfo();
		Assert.False(Prefs.levels[3].@lock);
		// The dummy level closing the row is kept out of the saved list.
		Assert.Equal(new[] { "1000", "1000", "0", "0" }, Prefs.userPrefs.levels);
	}

	[Fact]
	public void UnlimitedLevelsOpenOnceThePreviousHasATime()
	{
		SceneManager.I.setUnlimited();
		Assert.False(Prefs.levels[0].@lock);
		Assert.True(Prefs.levels[1].@lock);
		Prefs.updateTime(30);
		Prefs.updateLevelsInfo();
		Assert.False(Prefs.levels[1].@lock);
		Assert.True(Prefs.levels[2].@lock);
		// The first level has no level before it to wait for.
		Prefs.levels[0].unlimitedCondition = 0;
		Prefs.updateLevelsInfo();
		Assert.False(Prefs.levels[0].@lock);
	}

	[Fact]
	public void ANewScoreReplacesTheLevelsOldOneInTheTotal()
	{
		// Each new score replaces the level's old one, so level 0 counts 300 and level 1 counts
		// 200, for a total of 500.
		Prefs.updateScore(500);
		Prefs.updateScore(300);
		Prefs.playedLevel = 1;
		Prefs.updateScore(200);
		Assert.Equal(500, Prefs.getTotal());
	}

	[Fact]
	public void ResultKeepsTheBestScoreAndLowestTimeClampsCountsAndPaysMoney()
	{
		Statistics stats = Statistics.I;
		GUI_manager.I.getGame();
		Do("wait 0.1");
		stats.setBestScore(900);
		stats.setBestTime(0);
		// A best time of 0 is beaten by 42.7, which is stored as 42. Then 1000 and 30 win, and 0
		// and 60 change nothing.
		foreach ((int score, float time, int best, int bestTime) in new[] { (700, 42.7f, 900, 42), (1000, 30f, 1000, 30), (0, 60f, 1000, 30) })
		{
			stats.countOfObjects = 2;
			stats.startGame();
			stats.addScore(score);
			// Three affect and destroy calls against countOfObjects 2 are clamped to 2.
			for (int i = 0; i < 3; i++)
			{
				stats.affect();
				stats.destroy();
			}
			Relationship.I._time = time;
			Result r = stats.getResult();
			Assert.Equal((2, 2, best, bestTime), (r.affectedObjects, r.destroysedObjects, r.bestScore, r.bestTime));
		}
		Assert.Equal(6, Prefs.getMoney());
	}

	[Fact]
	public void OwnershipComesFromSavedPreferencesThroughTheStore()
	{
		// buy alone does not set bought_. Pay saves ownership, and the store reads it only after
		// Boot.
		openIAB_JS.I.buy("1_minute_plus");
		Assert.False(openIAB_JS.I.itemByID("1_minute_plus").bought_);
		Pay("double_jump");
		Boot();
		Assert.True(openIAB_JS.I.updated);
		Assert.True(openIAB_JS.I.itemByID("double_jump").bought_);
		Assert.False(openIAB_JS.I.itemByID("1_minute_plus").bought_);
	}
}
