/*
 * Plays the tile-tapping mini-game through Session scripts. Begin passes the Continue and Start
 * buttons, and TileX finds where a lit or unlit tile of the third row sits on screen. GoodTaps
 * taps the lit tile again each time, reading its position anew because the rows move after every
 * hit. Shown treats a missing object as hidden. The tests check the panels, the score, the
 * ten-second timer and how it shortens, and what game over saves.
 */
using System;
using UnityEngine;
using Xunit;

public class MiniGame2Tests
{
	const string Start = "MiniGame2";

	// The screen x of a lit (or unlit) tile in the third row, whose tiles are centred 480 px up.
	static int TileX(bool lit)
	{
		foreach (SpriteRenderer tile in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>())
		{
			// Turns the world position into a viewport point, then scales it by the screen size
			// into pixels, keeping z as depth.
			Vector3 p = Vector3.Scale(Camera.main.WorldToViewportPoint(tile.transform.position), new Vector3(Screen.width, Screen.height, 1));
			// A white first material marks a lit tile; the first renderer within 1 px of y 480
			// whose state matches is the one used.
			if (Mathf.Abs(p.y - 480) < 1 && (tile.materials[0].color == Color.white) == lit) return Mathf.RoundToInt(p.x);
		}
		// Throws when no tile in that row matches.
		throw new InvalidOperationException("no tile");
	}

	static void GoodTaps(int count)
	{
		// TileX runs before each tap, so each tap finds the lit tile after the rows have moved.
		for (int i = 0; i < count; i++) Session.Then("tap " + TileX(true) + " 480", "wait 0.1");
	}

	static void Begin(string prefs)
	{
		Session.Run(Start, prefs, "click Button_Continue", "click Button_Start");
	}

	/// <summary>
	/// Find may give null, and activeInHierarchy also counts inactive parents.
	/// </summary>
	static bool Shown(string path) { return Session.Find(path) != null && Session.Find(path).activeInHierarchy; }

	[Fact]
	public void PanelsLeadFromContinueToTheGame()
	{
		// Escape on the instructions panel goes back to the start panel, and the slider stays
		// hidden until the game starts.
		Session.Run(Start, "", "click Button_Continue", "click Button_Instructions");
		Assert.True(Shown("InstructionsPanel") && !Shown("StartPanel"));
		Session.Then("click Button_Back");
		Assert.True(Shown("StartPanel") && !Shown("InstructionsPanel"));
		Session.Then("click Button_Instructions", "key Escape");
		Assert.True(Shown("StartPanel") && !Shown("InstructionsPanel") && !Shown("Slider"));
		Session.Then("click Button_Start", "wait 1");
		Assert.True(!Shown("MainPanel") && Shown("Slider") && Shown("Timer"));
		// One second of the ten-second timer leaves the slider at 0.9, the share of time left.
		Assert.Equal(0.9f, Session.Find("Slider").GetComponent<UnityEngine.UI.Slider>().value, 2);
		// Escape or Exit on the start panel leads to MiniGames.
		Assert.Contains("scene MiniGames", Session.Run(Start, "", "click Button_Continue", "key Escape"));
		Assert.Contains("scene MiniGames", Session.Run(Start, "", "click Button_Continue", "click Button_Exit"));
	}

	[Fact]
	public void LitTileScoresAndMovesTheRowsDownOtherTileEndsTheGame()
	{
		Begin("");
		GoodTaps(1);
		Assert.Contains("text=\"Score: 1\nHigh-Score: 1\"", Session.Then("show Score"));
		Assert.Contains("generator active audio=playing tap", Session.Then("show generator"));
		// A hit on the lit tile moves the tile pool down to y -3.2.
		Assert.Equal(-3.2f, Session.Find("pool").transform.position.y, 3);
		Session.Then("tap " + TileX(false) + " 480");
		// A tap on an unlit tile ends the game and removes the Timer.
		Assert.True(Shown("GameOver") && Session.Find("Timer") == null);
	}

	[Fact]
	public void TapWithinAThirdOfATileBesideTheLitOneCounts()
	{
		Begin("");
		// 135 px reaches the lit tile's edge, so these taps land 89 px into a neighbour on either
		// side and count, while the next tap lands 91 px in and ends the game, on either side of
		// 90 px, a third of a 270 px tile.
		Session.Then("tap " + (TileX(true) + 135 + 89) + " 480", "wait 0.1");
		Session.Then("tap " + (TileX(true) - 135 - 89) + " 480", "wait 0.1");
		// Both near-miss taps scored.
		Assert.Equal(2, Session.Find("Score").GetComponent<ScoreGUI>().score);
		Session.Then("tap " + (TileX(true) + 135 + 91) + " 480");
		Assert.True(Shown("GameOver"));
	}

	[Fact]
	public void TenSecondsEndTheGame()
	{
		Begin("");
		// Game over comes between 9.9 s and 10.1 s and removes both the Timer and the Slider.
		Session.Then("wait 9.9");
		Assert.False(Shown("GameOver"));
		Session.Then("wait 0.2");
		Assert.True(Shown("GameOver") && Session.Find("Timer") == null && Session.Find("Slider") == null);
	}

	[Fact]
	public void EveryThirtyPointsTheTimerRestartsHalfASecondShorterDownToFive()
	{
		Begin("");
		// Reaching 30 points restarts the timer at 9.5 s, so the game is still on after 9.3 s and
		// over after 9.6 s.
		GoodTaps(30);
		Session.Then("wait 9.3");
		Assert.False(Shown("GameOver"));
		Session.Then("wait 0.3");
		Assert.True(Shown("GameOver"));

		Begin("");
		// 600 points would cut 20 × 0.5 = 10 s, so the five-second floor applies: the game is
		// still on at 5.1 s and over by 5.5 s.
		Session.Find("Score").GetComponent<ScoreGUI>().score = 600;
		Session.Then("wait 5.1");
		Assert.False(Shown("GameOver"));
		Session.Then("wait 0.4");
		Assert.True(Shown("GameOver"));
	}

	[Fact]
	public void GameOverPaysCoinsCountsTheDeathAndReloads()
	{
		Begin("MyCoins = 10\n");
		GoodTaps(12);
		// The label is fetched before the tap reloads the scene, and the assertion below reads
		// that same object.
		GUIText text = Session.Find("GameOver/Text").GetComponent<GUIText>();
		Session.Then("tap " + TileX(false) + " 480", "wait 3.1");
		Assert.Contains("GameOver/Shadow active text=\"TAP TO RETURN HOME\"", Session.Then("show GameOver/Text", "show GameOver/Shadow"));
		// prefs prints the saved keys, which are matched below as 'key = value' lines.
		string output = Session.Then("tap 500 500", "prefs", "click Button_Continue", "show HighScore");
		Assert.Equal("LOADING...", text.text);
		Assert.Contains("scene MiniGame2", output);
		// 12 points turn 10 saved coins into 11.
		Assert.Contains("MyCoins = 11\n", output);
		Assert.Contains("DeathCounter = 1\n", output);
		Assert.Contains("adcounterPlayerprefsForMiniGame2 = 1\n", output);
		Assert.Contains("text=\"HIGH SCORE: 12\"", output);
	}

	[Fact]
	public void GameOverWaitsThreeSecondsKeepsTheHigherScoreAndPaysOnlySavedCoins()
	{
		Begin("DeathCounter = 4\nhighScore = 50\n");
		// A tap at 2.9 s is ignored: the text still says GAME OVER and no scene loads.
		string early = Session.Then("tap " + TileX(false) + " 480", "wait 2.9", "tap 500 500", "show GameOver/Text");
		Assert.Contains("GameOver/Text active text=\"GAME OVER\"", early);
		Assert.DoesNotContain("scene", early);
		string output = Session.Then("wait 0.2", "tap 500 500", "prefs", "click Button_Continue", "show HighScore");
		Assert.Contains("scene MiniGame2", output);
		// DeathCounter goes from 4 to 5, and with no points and no saved coins no MyCoins key is
		// written.
		Assert.Contains("DeathCounter = 5\n", output);
		Assert.DoesNotContain("MyCoins", output);
		// The saved 50 beats a score of 0, so it stays.
		Assert.Contains("text=\"HIGH SCORE: 50\"", output);
	}

	[Fact]
	public void SoundButtonFlipsSound2AndItsSpriteAndSilencesTheTaps()
	{
		Session.Run(Start, "", "click Button_Continue");
		// Each click flips Sound2, and the button's override sprite follows it.
		Assert.Contains("override=spriteSoundOff", Session.Then("click Button_Sound", "show Button_Sound"));
		Assert.Equal(0, PlayerPrefs.GetInt("Sound2"));
		Assert.Contains("override=spriteSoundOn", Session.Then("click Button_Sound", "show Button_Sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sound2"));
		// A third click turns sound off again, so the tap on the lit tile plays nothing.
		Session.Then("click Button_Sound", "click Button_Start");
		GoodTaps(1);
		Assert.Contains("generator active audio=-", Session.Then("show generator"));
	}
}
