/*
 * Checks the MiniGame5 menu, game-over and leaderboard scenes through printed lines and saved
 * prefs. The leaderboard is stored in prefs as numbered pairs, "<rank>MiniGame5_High_Score" and
 * "<rank>MiniGame5_User_Name", which tests seed as text and read back through Board. Game-over
 * tests start in that scene directly and seed the run's score instead of playing a run.
 */
using UnityEngine;
using Xunit;

public class MiniGame5Tests
{
	const string Menu = "MiniGame5_mainMenu", Over = "MiniGame5_GameOver";

	[Fact]
	public void MenuShowsFlipsAndSavesTheMuteFlags()
	{
		// Muted_Sound = 1 shows the sound button off and the music on. One click on each button
		// swaps both and saves 0 and 1.
		string output = Session.Run(Menu, "Muted_Sound = 1\n", "wait 0.1", "show Button_Sound", "show Button_Music",
			"click Button_Sound", "click Button_Music", "show Button_Sound", "show Button_Music");
		Assert.Contains("Button_Sound active sprite=Button_Sound override=spriteSound_Off", output);
		Assert.Contains("Button_Music active sprite=Button_Music override=spriteMusic_On", output);
		Assert.Contains("Button_Sound active sprite=Button_Sound override=spriteSound_On", output);
		Assert.Contains("Button_Music active sprite=Button_Music override=spriteMusic_Off", output);
		Assert.Equal(0, PlayerPrefs.GetInt("Muted_Sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("Muted_Music"));
	}

	[Theory]
	[InlineData("click Button_Easy", "MiniGame5_EasyScene")]
	[InlineData("key Escape", "MiniGames")]
	public void MenuButtonsLoadTheirScenes(string command, string scene)
	{
		Assert.Contains("scene " + scene, Session.Run(Menu, null, "wait 0.1", command));
	}

	[Fact]
	public void MusicLivesAloneAcrossLoadsAndPlaysOnlyInTheRuns()
	{
		// The five BackgroundMusic lines, the one from "list" among them, must show the clip
		// loaded but playing only inside the Easy and Expert runs. A single line from "list" after
		// returning to the menu shows that only one copy exists.
		string output = Session.Run(Menu, null, "wait 0.1", "show BackgroundMusic", "click Button_Easy", "show BackgroundMusic",
			"show StartPopup", "load " + Over, "show BackgroundMusic", "show GameOverMusic", "load " + Menu, "wait 0.1",
			"list", "click Button_Expert", "show BackgroundMusic");
		string[] shows = output.Split("BackgroundMusic active ");
		// shows[1..] drops the text before the first match, and Split('\n')[0] keeps the rest of
		// each matched line.
		Assert.Equal(new[] { "audio=-", "audio=playing MiniGame5Music", "audio=MiniGame5Music", "audio=MiniGame5Music", "audio=playing MiniGame5Music" },
			System.Array.ConvertAll(shows[1..], s => s.Split('\n')[0]));
		Assert.Contains("StartPopup active audio=PopupSound", output);
		Assert.Contains("GameOverMusic active audio=GameOverMusic", output);
	}

	[Fact]
	public void MuteFlagsSilenceTheMusicAndTheSounds()
	{
		string output = Session.Run(Menu, "Muted_Music = 1\nMuted_Sound = 1\n", "wait 0.1", "click Button_Normal",
			"show BackgroundMusic", "show StartPopup", "load " + Over, "show GameOverMusic");
		Assert.Contains("BackgroundMusic active audio=-", output);
		Assert.Contains("StartPopup active audio=-", output);
		Assert.Contains("GameOverMusic active audio=-", output);

		// After the Music button is clicked on the returned menu, the next run must show the clip
		// without "playing".
		output = Session.Run(Menu, null, "wait 0.1", "click Button_Hard", "load " + Menu, "wait 0.1", "click Button_Music",
			"click Button_Hard", "show BackgroundMusic");
		Assert.Contains("BackgroundMusic active audio=MiniGame5Music", output);
	}

	[Fact]
	public void GameOverSavesTheRunAndFilesTheTypedNameOnce()
	{
		string prefs = "score = 550\nMyCoins = 10\nMiniGame5_NumberOfDeaths = 4\n1MiniGame5_High_Score = 900\n1MiniGame5_User_Name = \"Ann\"\n"
			+ "2MiniGame5_High_Score = 400\n2MiniGame5_User_Name = \"Bo\"\n";
		string output = Session.Run(Over, prefs, "show ScoreText", "type Cat", "show UserName", "done", "wait 0.2", "show ScoreText", "wait 0.02");
		// Exactly two score lines must print, and the menu load must come only after the second
		// one.
		string[] parts = output.Split("ScoreText active text=\"Score : 550\"");
		Assert.Equal(3, parts.Length);
		Assert.Contains("UserName active text=\"Cat\"", output);
		Assert.DoesNotContain("scene " + Menu, parts[1]);
		Assert.Contains("scene " + Menu, parts[2]);
		Assert.Equal(5, PlayerPrefs.GetInt("MiniGame5_NumberOfDeaths"));
		Assert.Equal(15, PlayerPrefs.GetInt("MyCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("adcounterPlayerprefsForMiniGame5"));
		// Cat's 550 goes in at rank 2 and pushes Bo down to rank 3. Rank 4 is unset and reads "0
		// ".
		Assert.Equal(new[] { "900 Ann", "550 Cat", "400 Bo", "0 " }, Board(4));
	}

	[Fact]
	public void GameOverRules()
	{
		// With no name typed, a score of 99 is filed as "Unknown Runner" and MyCoins is never set.
		Session.Run(Over, "score = 99\n", "done", "wait 0.1");
		Assert.Equal(new[] { "99 Unknown Runner", "0 " }, Board(2));
		Assert.False(PlayerPrefs.HasKey("MyCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("MiniGame5_NumberOfDeaths"));

		string top = "1MiniGame5_High_Score = 400\n1MiniGame5_User_Name = \"Bo\"\n";
		// A tie at 400 puts the new name below the existing one, and the coins go from 0 to 4.
		Session.Run(Over, top + "score = 400\nMyCoins = 0\n", "type Al", "done");
		Assert.Equal(new[] { "400 Bo", "400 Al" }, Board(2));
		Assert.Equal(4, PlayerPrefs.GetInt("MyCoins"));
		// A zero score leaves rank 1 unset.
		Session.Run(Over, "score = 0\n", "done");
		Assert.Equal(new[] { "0 " }, Board(1));
	}

	[Fact]
	public void NameStopsAtSixteenAndTheKeyboardReopensOnlyWhenClosed()
	{
		// Clicking the keyboard button while the keyboard is open changes nothing. A sixteenth
		// character is accepted and a seventeenth is rejected, so the saved name has 16
		// characters.
		string output = Session.Run(Over, "score = 5\n", "type ABCDEFGHIJKLMNO", "click Button_Keyboard", "show UserName",
			"type ABCDEFGHIJKLMNOP", "type ABCDEFGHIJKLMNOPQ", "show UserName", "done");
		Assert.Contains("UserName active text=\"ABCDEFGHIJKLMNO\"", output);
		Assert.Contains("UserName active text=\"ABCDEFGHIJKLMNOP\"", output);
		Assert.DoesNotContain("ABCDEFGHIJKLMNOPQ\"", output);
		Assert.Equal("ABCDEFGHIJKLMNOP", PlayerPrefs.GetString("1MiniGame5_User_Name"));

		// After done, the button reopens the keyboard with an empty name.
		output = Session.Run(Over, "score = 5\n", "type Al", "done", "click Button_Keyboard", "show UserName", "type Dee", "show UserName");
		Assert.Contains("UserName active text=\"\"", output);
		Assert.Contains("UserName active text=\"Dee\"", output);
	}

	[Fact]
	public void LeaderboardShowsTheTopTenAndGoesBack()
	{
		string prefs = "1MiniGame5_High_Score = 900\n1MiniGame5_User_Name = \"Ann\"\n10MiniGame5_High_Score = 5\n10MiniGame5_User_Name = \"Zed\"\n";
		string output = Session.Run("MiniGame5_Leaderboard", prefs, "show Row1/Score", "show Row1/Name", "show Row10/Score",
			"show Row10/Name", "click Button_Back");
		Assert.Contains("Row1/Score active text=\"900\"", output);
		Assert.Contains("Row1/Name active text=\"Ann\"", output);
		Assert.Contains("Row10/Score active text=\"5\"", output);
		Assert.Contains("Row10/Name active text=\"Zed\"", output);
		Assert.Contains("scene " + Menu, output);
		Assert.Contains("scene " + Menu, Session.Run("MiniGame5_Leaderboard", null, "key Escape"));
	}

	/// <summary>
	/// Reads ranks 1 to count as "score name". Unset ranks read as 0 with an empty name, which
	/// gives "0 ".
	/// </summary>
	static string[] Board(int count)
	{
		string[] rows = new string[count];
		for (int i = 1; i <= count; i++)
			rows[i - 1] = PlayerPrefs.GetInt(i + "MiniGame5_High_Score") + " " + PlayerPrefs.GetString(i + "MiniGame5_User_Name");
		return rows;
	}
}
