/*
 * Plays the first mini-game through Session scripts; Play opens the scene, presses StartBtn and
 * waits, so every test's commands start in a running game. The tests read enemies by their Enemy
 * tag, the HealthBar on the main camera, the hearts recorded in GUI.Drawn, sounds and panels in
 * the shown output, and the saved scores and coins. UpDateScore, UpdateScore, UpdateScore1 and
 * AddHealth, sent to the main camera, are distinct messages: the first raises the score, and the
 * heart counts expected below show the others changing the health.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MiniGame1Tests
{
	static string Play(string prefs, params string[] commands)
	{
		return Session.Run("MiniGame1", prefs, new[] { "wait 0.1", "click StartBtn", "wait 0.1" }.Concat(commands).ToArray());
	}

	static string[] Times(int count, string command) { return Enumerable.Repeat(command, count).ToArray(); }

	static GameObject[] Enemies() { return GameObject.FindGameObjectsWithTag("Enemy"); }

	static HealthBar Health() { return Session.Find("Main Camera").GetComponent<HealthBar>(); }

	[Fact]
	public void StartBringsEnemiesThatStopAndShootAndATapFires()
	{
		// A tap at the right edge turns the player to -90 degrees and sends a bullet along +x at a
		// height near 0.
		string output = Play(null, "tap 1080 960", "show SoundManager", "show GamePanel/Score");
		// Starting shows the Heyzap interstitial and raises this game's ad counter to 1.
		Assert.Contains("[ad] heyzap interstitial", output);
		Assert.Equal(1, PlayerPrefs.GetInt("adcounterPlayerprefsForMiniGame1"));
		Assert.Contains("GamePanel/Score active text=\"0000\"", output);
		Assert.Contains("SoundManager active audio=characterWeapon", output);
		Assert.Equal(-90f, Session.Find("Player").GetComponent<CharacterController>().Angle, 2);
		Vector3 bullet = Session.Find("bullet(Clone)").transform.position;
		Assert.True(bullet.x > 0 && Mathf.Abs(bullet.y) < 0.01f);
		Assert.Equal(4, Enemies().Length);

		// After 3.5 s the bullet is gone, and the four enemies have stopped 210 to 220 units from
		// the origin and play stopAnim, while their shots have taken the health below 8.
		Play(null, "tap 540 1460", "wait 3.5");
		Assert.Empty(Object.FindObjectsOfType<Bullet>());
		Assert.Equal(4, Enemies().Length);
		foreach (GameObject enemy in Enemies())
		{
			Assert.InRange(enemy.transform.position.magnitude, 210f, 220f);
			Assert.Equal("stopAnim", enemy.GetComponent<OTAnimatingSprite>().playing);
		}
		Assert.True(Health().counter < 8);
		// With no wait after StartBtn, the score panel must already be active.
		Assert.Contains("GamePanel/Score active", Session.Run("MiniGame1", null, "click StartBtn", "show GamePanel/Score"));
	}

	[Fact]
	public void BulletsKillEnemiesAfterTheirHitsAndScore()
	{
		// Each tap makes one bullet(Clone), which the hit command sends into an enemy; three hits
		// give a score of 0002 with both the hit and the die sounds, and leave no bullet.
		string output = Play(null, "tap 540 1460", "hit bullet(Clone) : Beetle(Clone)", "show SoundManager",
			"tap 540 1460", "hit bullet(Clone) : Beetle(Clone)", "show SoundManager",
			"tap 540 1460", "hit bullet(Clone) : Cockroach(Clone)", "show GamePanel/Score");
		Assert.Contains("SoundManager active audio=enemyHit", output);
		Assert.Contains("SoundManager active audio=enemyDie", output);
		Assert.Contains("GamePanel/Score active text=\"0002\"", output);
		Assert.Null(GameObject.Find("bullet(Clone)"));
	}

	[Fact]
	public void ShotsCostHalfHeartsUntilTheGameIsOver()
	{
		// Five coins and scores of 30 and 10 are saved; 24 score sends, 6 s of enemy fire and one
		// more shot end the game.
		Play("MyCoins = 5\nfirst = 30\nsecond = 10\n", Times(24, "send Main Camera : UpDateScore").Concat(new[] { "wait 6", "tap 1080 960" }).ToArray());
		Assert.True(Health().counter <= 0);
		// 24 falls between 30 and 10, so it becomes second and 10 moves to third, while the 5
		// coins become 7.
		Assert.Equal(new[] { 30, 24, 10, 7 }, new[] { "first", "second", "third", "MyCoins" }.Select(k => PlayerPrefs.GetInt(k)));
		GameObject camera = Session.Find("Main Camera");
		// 24 is below the best of 30, so it is no new high score.
		Assert.False(camera.GetComponent<Score>().IsNewHighScore);
		Assert.True(Session.Find("HighScorePanel").activeSelf);
		Assert.False(Session.Find("GamePanel/PauseBtn").activeSelf);
		// Game over stops the handler, the health bar and the player, resets the aim to 0, clears
		// bullets and enemies, and leaves the player red.
		Assert.False(camera.GetComponent<GameHandler>().enabled || Health().enabled);
		GameObject player = Session.Find("Player");
		Assert.False(player.GetComponent<CharacterController>().enabled);
		Assert.Equal(0f, player.GetComponent<CharacterController>().Angle);
		Assert.Empty(Object.FindObjectsOfType<Bullet>());
		Assert.Equal(Color.red, player.GetComponent<SpriteRenderer>().color);
		Assert.Empty(Enemies());
	}

	[Fact]
	public void PauseSoundHighScoresAndBackToTheMenu()
	{
		// A tap while paused fires nothing, so only the tap after PlayBtn leaves a bullet, which
		// Assert.Single checks.
		string output = Play(null, "click PauseBtn", "tap 540 1460", "show gameplayback", "click PausePanel/SoundBtn",
			"show StartPanel/SoundBtn", "click PlayBtn", "show gameplayback", "tap 540 1460", "show SoundManager",
			"send MainMenu : SetSound true");
		// gameplayback keeps its clip while paused and plays it again after PlayBtn.
		Assert.Contains("gameplayback active audio=gameplay", output);
		Assert.Contains("gameplayback active audio=playing gameplay", output);
		// Turning sound off on the pause panel also sets the start panel's button to SoundOff,
		// though that panel is inactive.
		Assert.Contains("StartPanel/SoundBtn inactive sprite=SoundBtn override=SoundOff", output);
		Assert.Contains("SoundManager active audio=-", output);
		Assert.Equal("SoundOff", Session.Find("PausePanel/SoundBtn").GetComponent<UnityEngine.UI.Image>().overrideSprite.name);
		Assert.Single(Object.FindObjectsOfType<Bullet>());
		// SetSound true is expected to pause the AudioListener, and SetSound false to leave its
		// volume at 1.
		Assert.True(AudioListener.pause);
		Session.Then("send MainMenu : SetSound false");
		Assert.Equal(1f, AudioListener.volume);

		// Nine health-lowering sends end the game, so MenuBtn is pressed on the game-over panel,
		// as the 'Main Menu On Game Over' lines show; StartBtn then begins a new game.
		output = Play(null, Times(9, "send Main Camera : UpdateScore").Concat(new[] { "click MenuBtn", "show StartPanel",
			"click HighScoreBtn", "show StartPanel", "show HighScorePanel", "click MenuBtn", "click StartBtn", "wait 0.1", "show Player" }).ToArray());
		Assert.Equal(string.Join("|", MenuTests.Heyzap, MenuTests.Heyzap, "Main Menu On Game Over", "Main Menu On Game Over", MenuTests.Admob + 3),
			MenuTests.Lines(output, @"\[ad] (?!banner)|Main Menu"));
		Assert.EndsWith("Player active sprite=Player", output.Trim());
		Assert.Contains("StartPanel active", output);
		Assert.Contains("StartPanel inactive", output);
		Assert.Contains("HighScorePanel active", output);
		// The new game draws four full hearts again.
		Assert.Equal(new[] { "full", "full", "full", "full" }, GUI.Drawn);
		Assert.True(Session.Find("Player").GetComponent<CharacterController>().enabled);
		Assert.True(Session.Find("GamePanel/PauseBtn").activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("adcounterPlayerprefsForMiniGame1"));
	}

	[Fact]
	public void HeartsFollowTheHealthFromSpidersPacksAndShots()
	{
		// These expectations fit a health of eight halves at the start: UpdateScore1 takes two and
		// leaves three full hearts, 8 + 2 - 1 = 9 gives four full hearts and a half, and 8 - 7 = 1
		// leaves a single half.
		Play(null, "send Main Camera : UpdateScore1");
		Assert.Equal(new[] { "full", "full", "full" }, GUI.Drawn);

		Play(null, "send Main Camera : AddHealth", "send Main Camera : AddHealth", "send Main Camera : UpdateScore");
		Assert.Equal(new[] { "full", "full", "full", "full", "half" }, GUI.Drawn);

		Play(null, Times(7, "send Main Camera : UpdateScore"));
		Assert.Equal(new[] { "half" }, GUI.Drawn);
		// At one half heart the player turns red, but the game is not yet over.
		Assert.Equal(Color.red, Session.Find("Player").GetComponent<SpriteRenderer>().color);
		Assert.False(Session.Find("HighScorePanel").activeSelf);
	}

	[Fact]
	public void ScoreBringsEnemiesUpTo160AndAPackEvery50()
	{
		// Every run pauses and sends one UpdateScore before raising the score, then resumes with
		// PlayBtn.
		string[] paused = { "click PauseBtn", "send Main Camera : UpdateScore" };
		Play(null, paused.Concat(Times(170, "send Main Camera : UpDateScore")).Concat(new[] { "click PlayBtn", "wait 0.5" }).ToArray());
		// 170 points bring 20 enemies, 2 of them spiders, and 3 health packs, one for each of 50,
		// 100 and 150.
		Assert.Equal(20, Enemies().Length);
		Assert.Equal(2, Enemies().Count(e => e.name == "Spider(Clone)"));
		Assert.Equal(3, Object.FindObjectsOfType<HealthPack>().Length);

		string output = Play(null, paused.Concat(Times(50, "send Main Camera : UpDateScore")).Concat(new[] { "click PlayBtn",
			"tap 540 1460", "hit bullet(Clone) : HealthPack(Clone)", "show SoundManager" }).ToArray());
		Assert.Contains("SoundManager active audio=healthGain", output);
		// Shooting the pack sounds healthGain and leaves the counter at 9.
		Assert.Equal(9, Health().counter);

		Play(null, paused.Concat(Times(50, "send Main Camera : UpDateScore")).Concat(new[] { "click PlayBtn", "wait 5.1" }).ToArray());
		// Left alone for 5.1 s, the pack disappears.
		Assert.Empty(Object.FindObjectsOfType<HealthPack>());
	}
}
