/*
 * Drives the MiniGame4 scene through the host's command script and checks both the printed object
 * states and the live objects left behind. Each test starts a fresh game with Session.Run and
 * seeds prefs as "key = value" lines. Climb and Die are command runs that tests splice into their
 * own steps with Concat. Game() and Session.Find read the game that Run started last, so any value
 * from an earlier run must be read before the next Run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MiniGame4Tests
{
	const string Scene = "MiniGame4";
	// Seed 1: right of the floor at x = 0.5 the player climbs a once tile (Tile2) and two more, to 15 m.
	static readonly string[] Climb = { "wait 0.1", "click Play", "axis Horizontal 1", "wait 0.1", "axis Horizontal 0", "wait 3.25" };
	/// <summary>
	/// A touch from Enemy0 ends the round, and after this wait the tests click end-screen buttons
	/// such as Home and Restart.
	/// </summary>
	static readonly string[] Die = { "hit Player : Enemy0", "wait 1.4" };

	/// <summary>
	/// Reads the most recent game, so it reflects the state left by the last Run.
	/// </summary>
	static MiniGame4GameManager Game() { return Session.Find("GameManager").GetComponent<MiniGame4GameManager>(); }

	[Fact]
	public void MenuPlaysPausesResumesAndShowsInstructionsAndHighScore()
	{
		// The prefs seed a best of 7 for the high score panel, and the show of Player before Play
		// must print it inactive.
		string output = Session.Run(Scene, "bestScore = 7\n", "wait 0.1", "show Player", "click HighScore", "show HighScoreValue",
			"click HighScorePanel/Back", "click Instructions", "show InstructionsPanel", "click InstructionsPanel/Back",
			"click Play", "show Player", "show IngameScreenPanel", "click Pause", "show PauseScreenPanel", "click Resume");
		Assert.Contains("Player inactive", output);
		Assert.Contains("HighScorePanel/HighScoreValue active text=\"7\"", output);
		Assert.Contains("Canvas/InstructionsPanel active", output);
		Assert.Contains("Player active", output);
		Assert.Contains("Canvas/IngameScreenPanel active", output);
		Assert.Contains("Canvas/PauseScreenPanel active", output);
		// These direct checks cover the state after Resume: the pause panel is hidden, the game is
		// unpaused and Time.timeScale is back to 1.
		Assert.True(Session.Find("IngameScreenPanel").activeSelf && !Session.Find("PauseScreenPanel").activeSelf);
		Assert.False(Game().isGamePaused);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void SoundIsForcedOnAtFirstEntryRestoredAfterHomeAndOnAtExit()
	{
		// SoundOn starts at 0, yet the first show must print "on". The click turns it off and
		// saves 0, and after Exit the game is in MiniGames with SoundOn at 1 and the listener
		// unpaused.
		string output = Session.Run(Scene, "SoundOn = 0\n", new[] { "wait 0.1", "show Sound", "click Sound", "prefs", "click Play" }
			.Concat(Die).Concat(new[] { "click Home", "wait 0.1", "show Sound", "prefs", "click Exit" }).ToArray());
		Assert.Contains("Canvas/MainScreenPanel/Sound active on", output);
		Assert.Contains("Canvas/MainScreenPanel/Sound active off", output);
		Assert.Contains("SoundOn = 0", output);
		Assert.Contains("scene MiniGames", output);
		Assert.Equal(1, PlayerPrefs.GetInt("SoundOn"));
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void EscapeActsInTheManagersOrder()
	{
		// Each Escape undoes one layer in turn: it closes Instructions, closes High Score, pauses,
		// resumes, leaves the end screen for the main menu, then leaves the main menu for
		// MiniGames.
		string output = Session.Run(Scene, null, new[] { "wait 0.1", "click Instructions", "key Escape", "show InstructionsPanel",
			"click HighScore", "show HighScoreValue", "key Escape", "show HighScorePanel", "click Play", "key Escape", "show PauseScreenPanel",
			"key Escape", "show IngameScreenPanel" }.Concat(Die).Concat(new[] { "key Escape", "show MainScreenPanel", "key Escape" }).ToArray());
		Assert.Contains("Canvas/InstructionsPanel inactive", output);
		Assert.Contains("HighScorePanel/HighScoreValue active text=\"0\"", output);
		Assert.Contains("Canvas/HighScorePanel inactive", output);
		Assert.Contains("Canvas/PauseScreenPanel active", output);
		Assert.Contains("Canvas/IngameScreenPanel active", output);
		Assert.Contains("Canvas/MainScreenPanel active", output);
		Assert.Contains("scene MiniGames", output);
	}

	[Fact]
	public void RestartSkipsTheMenuAndCountsTheInterstitialHomeShowsTheMenu()
	{
		// The ad counter is seeded at 2 and must reach 3 with an interstitial on Restart. Restart
		// goes straight to a running round with the main menu hidden.
		string output = Session.Run(Scene, "adcounterPlayerprefsForMiniGame4 = 2\n", new[] { "wait 0.1", "click Play" }.Concat(Die)
			.Concat(new[] { "click Restart", "wait 0.1", "show MainScreenPanel", "show IngameScreenPanel", "show Player", "prefs" })
			.Concat(Die).Concat(new[] { "click Home", "wait 0.1" }).ToArray());
		Assert.Contains("[ad] heyzap interstitial", output);
		Assert.Contains("adcounterPlayerprefsForMiniGame4 = 3", output);
		Assert.Contains("Canvas/MainScreenPanel inactive", output);
		Assert.Contains("Canvas/IngameScreenPanel active", output);
		Assert.Contains("Player active", output);
		Assert.True(Session.Find("MainScreenPanel").activeSelf);
		Assert.False(Session.Find("Player").activeSelf);
	}

	[Fact]
	public void PlayPlacesTilesUpwardScoresTheHeightAndRaisesDifficulty()
	{
		string output = Session.Run(Scene, null, "wait 0.1", "show ScoreValue", "click Play", "wait 25.5", "axis Horizontal 1",
			"wait 0.14", "axis Horizontal 0", "wait 1.2", "show ScoreValue", "show SFXManager");
		float[] heights = Enumerable.Range(0, 40).Select(i => Session.Find("Tile" + i).transform.position.y).ToArray();
		// Every tile from 4 on must sit higher than the one before it, while Tile2 must now sit
		// above Tile39.
		for (int i = 4; i < 40; i++) Assert.True(heights[i] > heights[i - 1]);
		Assert.True(heights[2] > heights[39]);
		Assert.Contains("ScoreValue inactive text=\"2m\"", output);
		Assert.Contains("SFXManager active audio=jump", output);
		MiniGame4GameManager game = Game();
		Assert.Contains("ScoreValue active text=\"" + game.score + "m\"", output);
		// The score is the player's height cut to an int plus 2, so a player at y 13.7 gives 13 +
		// 2 = 15.
		Assert.Equal((int)game.player.transform.position.y + 2, game.score);
		Assert.True(Camera.main.transform.position.y > 5.39f);
		Assert.Equal(0.105f, game.Advanced.enemyProbability, 4);
		Assert.InRange(Object.FindObjectsOfType<Powerup>().Length, 2, 20);
		Assert.InRange(Object.FindObjectsOfType<MiniGame4Enemy>().Length, 1, 12);
	}

	[Fact]
	public void FallingBelowTheViewEndsTheRound()
	{
		// Moving right with no jump drops the player. The seeded best of 1 lets the test see the
		// round's 2 m saved as the new best.
		string output = Session.Run(Scene, "MyCoins = 10\nbestScore = 1\n", "wait 0.1", "click Play", "axis Horizontal 1", "wait 2", "prefs",
			"show EndScreenPanel", "wait 2");
		// Stripping carriage returns lets the two-line match hold with either line ending. It
		// shows that bestScore is saved while the end screen is still hidden.
		Assert.Contains("bestScore = 2\nCanvas/EndScreenPanel inactive", output.Replace("\r", ""));
		Assert.Equal("2m", Game().EndgameHighScoreValue.text);
		Assert.Equal("2m", Game().EndgameCurrentScoreValue.text);
		Assert.True(Session.Find("EndScreenPanel").activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("bestScore"));
		// A 2 m round pays nothing from the seeded 10 coins.
		Assert.Equal(10, PlayerPrefs.GetInt("MyCoins"));
		Assert.False(Camera.main.GetComponent<PlayerCamera>().enabled);
		Assert.Empty(Object.FindObjectsOfType<MiniGame4Enemy>());
		Assert.Equal(0.5f, Game().MusicManager.pitch, 1);
	}

	[Fact]
	public void EndGamePaysScoreOverTwelveOnceAndKeepsAHigherBest()
	{
		// A 15 m round that starts with 10 coins must end at 11, and the extra hit from Enemy1
		// after the round must not pay again. A best of 50 stays.
		Session.Run(Scene, "MyCoins = 10\nbestScore = 50\n", Climb.Concat(Die).Concat(new[] { "hit Player : Enemy1" }).ToArray());
		Assert.Equal(11, PlayerPrefs.GetInt("MyCoins"));
		Assert.Equal(50, PlayerPrefs.GetInt("bestScore"));
		Assert.Equal("50m", Game().EndgameHighScoreValue.text);
		Assert.Equal("15m", Game().EndgameCurrentScoreValue.text);
		Session.Run(Scene, null, Climb.Concat(Die).ToArray());
		Assert.False(PlayerPrefs.HasKey("MyCoins"));
		Assert.Equal(15, PlayerPrefs.GetInt("bestScore"));
	}

	[Fact]
	public void ABrokenTileFallsWhenLandedOnAndComesBackOnTop()
	{
		// Seed 1: Tile30 (y 42.8) is the top broken tile.
		Session.Run(Scene, null, "wait 0.1", "send Tile30 : land", "wait 10");
		GameObject tile = Session.Find("Tile30");
		Assert.True(tile.transform.position.y > 55f && tile.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void AOnceTileAlwaysGivesANormalBounceAndGoesOnTop()
	{
		Session.Run(Scene, null, "wait 0.1");
		int landed = 0;
		// Each pass lands directly on a tile tagged "2", which must return 1 and move up. The loop
		// stops after 50 landings or when no such tile is left.
		for (Tile once; landed < 50 && (once = Object.FindObjectsOfType<Tile>().FirstOrDefault(t => t.tag == "2")) != null; landed++)
		{
			float y = once.transform.position.y;
			Assert.Equal(1f, once.land());
			Assert.True(once.transform.position.y > y);
		}
		Assert.True(landed > 5);
	}

	[Fact]
	public void PowerupGivesHigherBouncesAndGoesBack()
	{
		string output = Session.Run(Scene, null, "wait 0.1", "click Play", "hit Player : Item0", "show Item0", "wait 2");
		// This is read before the second Run, which replays the same timing with no pickup,
		// because Game() then points at the new game.
		int booted = Game().score;
		Session.Run(Scene, null, "wait 0.1", "click Play", "wait 0.02", "wait 2");
		Assert.Contains("Item0 inactive", output);
		Assert.True(booted > Game().score + 2);
	}
}
