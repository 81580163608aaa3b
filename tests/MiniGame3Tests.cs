/*
 * Plays the quiz and runner mini-game through Session scripts, across its menu, game, game-over,
 * leaderboard and how-to scenes. The helpers read Text labels, positions, texture offsets, gear
 * angles, the player's vertical velocity and whether the upper obstacle's collider is on. Answer
 * works out the sum shown on screen to pick the right or the wrong button. Scene changes are
 * checked through 'scene' lines in the output, including the delay Play takes through the loading
 * scene. Saved values are checked through PlayerPrefs: the best score, coins, the mute flag and
 * the ten-slot leaderboard.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MiniGame3Tests
{
	const string Menu = "MiniGame3_MenuScene", Game = "MiniGame3_GameScene", Over = "MiniGame3_GameOverScene", Board = "MiniGame3_Leaderboard", HowTo = "MiniGame3_HowToScene";

	/// <summary>
	/// Starts from with no prefs, waits 0.1 s, and checks that command leads to the scene named to.
	/// </summary>
	static void Leads(string from, string command, string to) { Assert.Contains("scene " + to, Session.Run(from, null, "wait 0.1", command)); }
	static string Shown(string path) { return Session.Find(path).GetComponent<Text>().text; }
	static float X(string path) { return Session.Find(path).transform.position.x; }
	static float Offset(string path) { return Session.Find(path).GetComponent<Renderer>().material.mainTextureOffset.x; }
	static float Z(string path) { return Session.Find(path).transform.eulerAngles.z; }
	static float Rise() { return Session.Find("Player").GetComponent<Rigidbody2D>().velocity.y; }
	static bool UpperOn() { return Session.Find("obs-up").GetComponent<BoxCollider2D>().enabled; }
	/// <summary>
	/// Puts the player at x -6 and height y, for the ground checks.
	/// </summary>
	static void Place(float y) { Session.Find("Player").transform.position = new Vector3(-6, y, 0); }

	// The button that shows the result, or the other one.
	static string Answer(bool right)
	{
		int a = int.Parse(Shown("Num1")), b = int.Parse(Shown("Num2"));
		string sign = Shown("Symbol");
		// 'x' multiplies, and any sign other than +, - or x divides with integer division, so 7 /
		// 2 gives 3 and a Num2 of 0 throws.
		int result = sign == "+" ? a + b : sign == "-" ? a - b : sign == "x" ? a * b : a / b;
		// Clicks Answer1 when whether it shows the result agrees with right, and Answer2
		// otherwise: for 6 x 3 = 18 with Answer1 showing 18, right gives Answer1 and wrong gives
		// Answer2, which needs exactly one of the two buttons to hold the result.
		return (Shown("Answer1/Text") == result.ToString()) == right ? "click Answer1" : "click Answer2";
	}

	[Fact]
	public void MenuShowsTheBestFlipsTheSoundAndLeadsOn()
	{
		// The saved best of 7 is shown, and one Sound click mutes, saving IsSoundMuted = 1 and
		// showing the soundOff sprite.
		Assert.Contains("override=soundOff", Session.Run(Menu, "Score = 7\n", "wait 1", "click Sound", "show Sound"));
		Assert.Equal("7", Shown("BestNumber"));
		Assert.Equal(1, PlayerPrefs.GetInt("IsSoundMuted"));
		// The monster starts near x -9.5 and must still be between -12 and -9 after 9.6 s more.
		Assert.InRange(X("monster"), -9.6f, -9.4f);
		Session.Then("wait 9.6");
		Assert.InRange(X("monster"), -12f, -9f);
		string output = Session.Then("click Sound", "show Sound", "show Canvas", "click Play", "wait 0.66");
		Assert.Contains("override=soundOn", output);
		Assert.Contains("Canvas active audio=buttonTap", output);
		Assert.Equal(0, PlayerPrefs.GetInt("IsSoundMuted"));
		// Play goes through the loading scene: the game scene has not loaded by 0.66 s, but has by
		// 0.72 s.
		Assert.Contains("scene MiniGame3_LoadingScene", output);
		Assert.DoesNotContain("scene " + Game, output);
		Assert.Contains("scene " + Game, Session.Then("wait 0.06"));
		Leads(Menu, "click Info", "MiniGame3_HowToScene");
		Leads(Menu, "click Leaderboard", Board);
		Leads(Menu, "click Exit", "MiniGames");
		Leads(Menu, "key Escape", "MiniGames");
	}

	[Fact]
	public void RightAnswerScoresAndWrongOneEndsTheGame()
	{
		Session.Run(Game, null, "wait 2.5");
		// The countdown starts from 10 and shows 8 after 2.5 s.
		Assert.Equal("8", Shown("TimeNumber"));
		Assert.Contains("audio=playing correct", Session.Then(Answer(true), "show GameScene"));
		// A right answer scores 1 and sets the time back to 10.
		Assert.Equal("1 10", Shown("ScoreNumber") + " " + Shown("TimeNumber"));
		string output = Session.Then(Answer(false), "show GameScene", "wait 0.66");
		Assert.Contains("audio=playing wrong", output);
		// The game-over scene has not loaded by 0.66 s, yet by 0.74 s it reports Incorrect!
		Assert.DoesNotContain("scene " + Over, output);
		Session.Then("wait 0.06", "wait 0.02");
		Assert.Equal("Incorrect!", Shown("OverText"));
	}

	[Fact]
	public void TenSecondsWithoutAnAnswerEndTheGame()
	{
		Session.Run(Game, null, "wait 10.9");
		Assert.Equal("0", Shown("TimeNumber"));
		// Answer(true) is worked out from the screen before the wait runs, and clicking it after
		// time is up scores nothing.
		Session.Then("wait 0.2", Answer(true));
		Assert.Equal("0", Shown("ScoreNumber"));
		Session.Then("wait 0.7", "wait 0.02");
		Assert.Equal("Time Up!", Shown("OverText"));
	}

	[Fact]
	public void ObstaclesTakeTurnsAndOneTouchingThePlayerEndsTheRun()
	{
		Session.Run(Game, null, "wait 1");
		// One obstacle moves while the other waits at x 11, so the moving one is told apart by its
		// x.
		string moving = X("obs-down") < 11 ? "obs-down" : "obs-up", still = moving == "obs-down" ? "obs-up" : "obs-down";
		Assert.InRange(X(moving), 5.9f, 6.1f);
		Assert.Equal(11f, X(still));
		// By 4.9 s both wait at 11, and by 5.1 s one has set off again.
		Session.Then("wait 3.9");
		Assert.Equal(new[] { 11f, 11f }, new[] { X(moving), X(still) });
		Session.Then("wait 0.2");
		Assert.True(Math.Min(X(moving), X(still)) < 11);
		// The textures scroll at 0.3 a second for the background and 0.5 for the ground.
		Assert.Equal(Time.time * 0.3f, Offset("background"), 3);
		Assert.Equal(Time.time * 0.5f, Offset("ground"), 3);
		float left = Z("gearL");
		// The left gear turns 60 degrees a second, one FrameTime behind the clock, and the right
		// gear mirrors it at 360 minus that angle.
		Assert.Equal((Time.time - EngineLoop.FrameTime) * 60 % 360, left, 1);
		Assert.Equal(360 - left, Z("gearR"), 1);
		string output = Session.Then("hit obs-up : Player", "show Player", "show GameScene", "wait 0.5");
		Assert.Contains("Player active animator=Dead", output);
		Assert.Contains("audio=playing dead", output);
		// After the hit the gears stop, so gearL keeps its angle 0.5 s later.
		Assert.Equal(left, Z("gearL"));
		Session.Then("wait 0.3");
		// 0.8 s after the hit the game-over scene says Game Over!
		Assert.Equal("Game Over!", Shown("OverText"));
	}

	[Fact]
	public void UpJumpsDownSlidesAndHomeLeaves()
	{
		string output = Session.Run(Game, null, "wait 0.1", "click Up", "show Player", "show GameScene");
		Assert.Contains("Player active animator=Jump", output);
		Assert.Contains("audio=playing jump", output);
		// A jump sets the vertical velocity to 450.
		Assert.Equal(450f, Rise());
		output = Session.Then("click Down", "show Player", "show GameScene", "wait 1.4");
		Assert.Contains("Player active animator=Slide", output);
		Assert.Contains("audio=playing slide", output);
		// A slide turns the upper obstacle's collider off for between 1.4 s and 1.5 s.
		Assert.False(UpperOn());
		Session.Then("wait 0.1");
		Assert.True(UpperOn());
		// Releasing the Up button leaves no colour tint in its shown line.
		Assert.DoesNotContain("color=", Session.Then("send Up : OnMouseUpAsButton", "show Up"));
		Assert.Contains("scene " + Menu, Session.Then("click Home"));
	}

	[Fact]
	public void JumpsNeedTheGroundAndALivingPlayerAndSoundsNeedNoMute()
	{
		Session.Run(Game, "IsSoundMuted = 1\n", "wait 0.1");
		// Placed at y 3, off the ground, the player can neither jump nor slide.
		Place(3);
		Session.Then("wait 0.02", "click Up", "click Down");
		Assert.Equal(0f, Rise());
		Assert.True(UpperOn());
		// At y -2, Down and then Up gives no rise either, and with IsSoundMuted = 1 even the hit
		// plays no sound.
		Place(-2);
		string output = Session.Then("wait 0.02", "click Down", "click Up", "hit obs-down : Player", "show GameScene");
		Assert.Equal(0f, Rise());
		Assert.DoesNotContain("playing", output);
		// After a hit kills the player, Up and Down do nothing.
		Session.Run(Game, null, "wait 0.1", "hit obs-down : Player", "click Up", "click Down");
		Assert.Equal(0f, Rise());
		Assert.True(UpperOn());
		// When muted, the background music does not play after Play.
		Assert.DoesNotContain("playing", Session.Run(Menu, "IsSoundMuted = 1\n", "click Play", "wait 0.8", "show BackgroundMusic"));
		// When unmuted the music plays; after Home the same object shows the music clip without
		// the playing mark.
		output = Session.Run(Menu, null, "click Play", "wait 0.8", "show BackgroundMusic", "click Home", "show BackgroundMusic");
		Assert.Contains("audio=playing music", output);
		Assert.Contains("BackgroundMusic active audio=music", output);
	}

	[Fact]
	public void GameOverShowsPaysAndFilesTheScore()
	{
		Session.Run(Game, "Score = 1\nMyCoins = 10\n", "wait 0.1");
		for (int i = 0; i < 4; i++) Session.Then(Answer(true));
		// Four right answers, then a wrong one; 0.8 s later the game-over scene takes the name
		// Kid, and pressing Advert twice shows a Heyzap interstitial.
		Assert.Contains("[ad] heyzap interstitial", Session.Then(Answer(false), "wait 0.8", "click UserName", "type Kid", "click Advert", "click Advert"));
		// The typed name is kept as 'Cowboy  Kid', with two spaces.
		Assert.Equal("4 4 Cowboy  Kid", Shown("ScoreNumber") + " " + Shown("BestNumber") + " " + Shown("UserName/Text"));
		// 4 beats the saved best of 1, and the 10 coins become 12.
		Assert.Equal(4, PlayerPrefs.GetInt("Score"));
		Assert.Equal(12, PlayerPrefs.GetInt("MyCoins"));
		// By the time Play has left the scene, slot 1 of the leaderboard holds this score and
		// name.
		Assert.Contains("scene MiniGame3_LoadingScene", Session.Then("click Play"));
		Assert.Equal(4, PlayerPrefs.GetInt("1MiniGame3_High_Score"));
		Assert.Equal("Cowboy  Kid", PlayerPrefs.GetString("1MiniGame3_User_Name"));
	}

	[Fact]
	public void TopTenKeepsItsOrderAndALowerScoreKeepsTheBest()
	{
		string board = "Score = 9\n";
		// Slots 1 to 10 hold the scores 10 down to 1 under the names P1 to P10, with a best of 9.
		for (int i = 1; i <= 10; i++) board += $"{i}MiniGame3_High_Score = {11 - i}\n{i}MiniGame3_User_Name = \"P{i}\"\n";
		Session.Run(Game, board, "wait 0.1");
		// The score is set directly on GameScene's static field before the game-over scene loads.
		GameScene.currentScoreNum = 4;
		Session.Then("load " + Over, "wait 0.1");
		Assert.Equal("9", Shown("BestNumber"));
		Session.Then("key Escape");
		// Leaving this way writes no MyCoins key, and the best stays 9.
		Assert.False(PlayerPrefs.HasKey("MyCoins"));
		Assert.Equal(9, PlayerPrefs.GetInt("Score"));
		// The 4 goes into slot 7 ahead of P7's equal 4, which moves to slot 8; slots 8 to 10
		// become 4, 3 and 2, and P10's 1 drops off.
		for (int i = 1; i <= 10; i++) Assert.Equal(i < 8 ? 11 - i : 12 - i, PlayerPrefs.GetInt(i + "MiniGame3_High_Score"));
		// With no name typed, the entry is 'Unknown  Cowboy'.
		Assert.Equal("Unknown  Cowboy", PlayerPrefs.GetString("7MiniGame3_User_Name"));
		Assert.Equal("P7", PlayerPrefs.GetString("8MiniGame3_User_Name"));
	}

	[Fact]
	public void LeaderboardAndHowToLeadBack()
	{
		Session.Run(Board, "1MiniGame3_High_Score = 12\n1MiniGame3_User_Name = \"Cowboy  Ann\"\n");
		// An empty slot shows a score of 0.
		Assert.Equal("Cowboy  Ann 12 0", Shown("Row1/Name") + " " + Shown("Row1/Score") + " " + Shown("Row2/Score"));
		Leads(Board, "click Back", Menu);
		Leads(Board, "key Escape", Menu);
		// Play on the how-to scene reaches the game after 0.8 s.
		Assert.Contains("scene " + Game, Session.Run(HowTo, null, "wait 0.1", "click Play", "wait 0.8"));
		Leads(HowTo, "click Home", Menu);
		Leads(HowTo, "key Escape", Menu);
		// Pressing Play and then leaving it leaves no colour tint.
		Assert.DoesNotContain("color=", Session.Run(HowTo, null, "wait 0.1", "send Play : OnMouseDown", "send Play : OnMouseExit", "show Play"));
	}
}
