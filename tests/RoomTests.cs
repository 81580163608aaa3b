/*
 * Checks the pet rooms and their shared buttons, coins and purchase popups by running scenes
 * through the host and matching printed lines. With a null scene the game starts in MainRoom.
 * Every purchase goes through the same popup: click the locked button, then Yes, then OK, and the
 * next click opens the bought room or plays the instrument. Shown gives one object's lines in
 * print order so that a test can tell repeated shows of that object apart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoomTests
{
	// The lines that start with the object's path, in the order printed.
	static string[] Shown(string output, string path) { return Array.FindAll(output.Split('\n'), l => l.StartsWith(path + " ")); }

	[Fact]
	public void MainRoomShowsTheSavedCoins()
	{
		// No scene is named, so the run must land in MainRoom.
		string output = Session.Run(null, "MyCoins = 120\n", "wait 1", "show Money/CoinsNumber");
		Assert.Contains("scene MainRoom", output);
		Assert.Contains("Money/CoinsNumber active text=\"120\"", output);
	}

	[Fact]
	public void EachRoomStartsWithItsButtonTheCoinsAndWhatWasBought()
	{
		// Each triple holds a scene name, the label on that room's button, and the sprite that
		// button shows inside its own room.
		string[] rooms = { "MainRoom", "Main", "spriteMainroomAlt", "BathRoom", "Bathroom", "spriteBathroomAlt", "BedRoom", "Bedroom", "spriteBedroomAlt",
			"Gym", "Gym", "spriteGymAlt", "PlayGround", "Playground", "spritePlayroomAlt" };
		// Every room must show the seeded 42 coins and list Gym, Playground and Sing as unlocked,
		// while Violin stays locked. The "(in)?" lets the instrument buttons be hidden.
		for (int i = 0; i < rooms.Length; i += 3)
		{
			string output = Session.Run(rooms[i], "MyCoins = 42\nGym = 1\nPlayGround = 1\nAnimationSing = 1\n", "wait 0.1", "show CoinsNumber",
				"show Button - " + rooms[i + 1], "show Button - Main", "show Button - Gym", "show Button - Playground", "show Button - Animation Sing", "show Button - Animation Violin");
			Assert.Contains("CoinsNumber active text=\"42\"", output);
			Assert.Contains("Button - " + rooms[i + 1] + " active sprite=" + rooms[i + 2], output);
			// spriteMainroomAlt must appear only in the first triple's run.
			Assert.Equal(i == 0, output.Contains("spriteMainroomAlt"));
			Assert.Matches("Button - Gym active sprite=.* unlocked", output);
			Assert.Matches("Button - Playground active sprite=.* unlocked", output);
			Assert.Matches("Animation Sing (in)?active sprite=.* unlocked", output);
			Assert.Matches("Animation Violin (in)?active sprite=.* locked", output);
		}
		// Empty prefs show 0 coins and both rooms locked.
		string fresh = Session.Run(null, "", "wait 0.1", "show CoinsNumber", "show Button - Gym", "show Button - Playground");
		Assert.Contains("CoinsNumber active text=\"0\"", fresh);
		Assert.Contains("Gym active sprite=Button - Gym locked", fresh);
		Assert.Contains("Playground active sprite=Button - Playground locked", fresh);
	}

	[Fact]
	public void RoomButtonsFadeThenLoadTheirRoomButNotWhileAPopupIsOpen()
	{
		// Room buttons fade first: 0.2 s after the click the fader prints a fractional alpha, and
		// BathRoom, BedRoom and MainRoom must then load in that order.
		string output = Session.Run(null, "", "wait 0.1", "click Button - Bathroom", "wait 0.2", "show ScreenFader", "wait 0.4",
			"click Button - Bedroom", "wait 0.6", "click Button - Main", "wait 0.6");
		Assert.Contains("ScreenFader active sprite=- alpha=0.", output);
		Assert.True(output.IndexOf("alpha=0.") < output.IndexOf("scene BathRoom") && output.IndexOf("scene BathRoom") < output.IndexOf("scene BedRoom"));
		Assert.True(output.IndexOf("scene BedRoom") < output.LastIndexOf("scene MainRoom"));

		// The locked Gym opens its popup, and the room clicks made behind it must load nothing.
		// The only "scene" line is then the first MainRoom load, so Split gives 2 parts.
		string held = Session.Run(null, "", "wait 0.1", "click Button - Gym", "click Button - Bathroom", "click Button - Bedroom", "click Button - Main", "wait 1");
		Assert.Equal(2, held.Split("scene ").Length);
	}

	[Fact]
	public void LockedRoomsAskToBeBoughtAndOpenOnceBought()
	{
		// With 1200 coins the Gym is bought for 1000, which leaves 200 and saves Gym = 1. After
		// OK, the Gym button loads the room.
		string output = Session.Run(null, "MyCoins = 1200\n", "wait 0.1", "click Button - Gym", "show Label", "click Yes", "show Label",
			"show CoinsNumber", "show Button - Gym", "prefs", "click OK", "click Button - Gym", "wait 1");
		foreach (string line in new[] { "\"Do you want to buy the Gym for 1000 coins?\"", "\"Room Purchased Successfully..!\"", "CoinsNumber active text=\"200\"",
			"Gym active sprite=Button - Gym unlocked", "\nGym = 1\n", "scene Gym" })
			Assert.Contains(line, output);

		// With 500 coins the Playground purchase fails. "PlayGround" never printing means neither
		// a pref nor that scene appeared.
		string poor = Session.Run(null, "MyCoins = 500\n", "wait 0.1", "click Button - Playground", "show Label", "click Yes", "show Label",
			"show CoinsNumber", "prefs", "click OK", "click Button - Playground", "wait 1");
		Assert.Contains("\"Do you want to buy the Playground room for 1000 coins?\"", poor);
		Assert.Contains("\"You do not have enough coins to buy the room!\"", poor);
		Assert.Contains("CoinsNumber active text=\"500\"", poor);
		Assert.DoesNotContain("PlayGround", poor);
	}

	[Fact]
	public void InstrumentsAskToBeBoughtThenPlayAndDanceAndFartPlayAtOnce()
	{
		// Thirteen instruments cost 300 and Sing costs 200, so 13 × 300 + 200 = 4100, and buying
		// all fourteen must leave exactly 0. Buttons 1 and 2 cost nothing and play Dance and Fart.
		string[] instruments = { "Drums", "Synthesizer", "Violin", "Guitar", "Trumpet", "Whistle", "Harp", "Piano", "Saxophone", "Xylophone", "Mixer", "Balaphone", "Flute", "Sing" };
		List<string> commands = new List<string> { "wait 0.1", "click Button - Animation 1", "show Character(Clone)", "click Button - Animation 2", "show Character(Clone)" };
		foreach (string it in instruments)
			commands.AddRange(new[] { "click Button - Animation " + it, "show Label", "click Yes", "show Label", "show CoinsNumber",
				"show Button - Animation " + it, "click OK", "click Button - Animation " + it, "show Character(Clone)" });
		string output = Session.Run(null, "MyCoins = 4100\n", commands.ToArray());
		string[] played = Shown(output, "Character(Clone) active");
		Assert.Contains("animation=Dance ", played[0]);
		Assert.Contains("animation=Fart ", played[1]);
		int coins = 4100;
		for (int i = 0; i < instruments.Length; i++)
		{
			// Sing's popups call it "Singing".
			string it = instruments[i], name = it == "Sing" ? "Singing" : it;
			int cost = it == "Sing" ? 200 : 300;
			coins -= cost;
			Assert.Contains("\"Do you want to buy the " + name + " for " + cost + " coins?\"\n", output);
			// The balance must print right after the success message, for example 4100 − 300 =
			// 3800 after Drums.
			Assert.Contains("\"" + name + " Purchased Successfully..!\"\nEpicBasicButtonCanvas(Clone)/Money/CoinsNumber active text=\"" + coins + "\"\n", output);
			Assert.Contains("Animation " + it + " active sprite=Button - Animation " + it + " unlocked", output);
			Assert.Contains("animation=Animation" + it + " ", played[i + 2]);
		}
		Assert.Equal(0, coins);
	}

	[Fact]
	public void BedRoomLightPutsThePetToSleepAndWakesIt()
	{
		string[] show = { "show Room Light", "show BedTop", "show Button - LightToggleButton", "show Star1", "show SleepParticles", "show RoomUIManager", "show Character(Clone)" };
		// The first "BonusCoin" line splits the output: what prints before it is the sleeping
		// room, and what prints after it is the woken room.
		string output = Session.Run("BedRoom", "Sound = 1\n", new[] { "wait 0.1", "show Button - Animation Drums", "click Button - LightToggleButton", "wait 1" }
			.Concat(show).Concat(new[] { "click Button - LightToggleButton", "wait 20", "show BonusCoin" }).Concat(show).ToArray());
		int woke = output.IndexOf("BonusCoin");
		string asleep = output.Substring(0, woke), awake = output.Substring(woke);
		// Asleep, the instrument buttons are hidden, the light intensity is 0, BedTop is tinted,
		// the stars and particles are on, snoring plays and the Sleep animation runs.
		foreach (string line in new[] { "Animation Drums inactive", "intensity=0\n", "BedTop color=RGBA(0.439, 0.439, 0.439, 1.000)\n", "override=spriteLightOn\n",
			"Star1 active", "SleepParticles active particles", "RoomUIManager active audio=playing snoring", "animation=Sleep " })
			Assert.Contains(line, asleep);
		foreach (string line in new[] { "BonusCoin inactive", "intensity=0.5\n", "BedTop\n", "override=spriteLightOff\n",
			"Star1 inactive", "SleepParticles inactive\n", "RoomUIManager active audio=snoring\n", "animation=Idle " })
			Assert.Contains(line, awake);
		// Waking must put the pet back at its stored awake-in-bed position and rotation.
		Transform character = Session.Find("Character(Clone)").transform;
		Assert.Equal(character.GetComponent<DetectActions>().myPosAwakeInBed, character.position);
		Assert.Equal(character.GetComponent<DetectActions>().myRotAwakeInBed, character.localEulerAngles);

		// Switching the light back on after 0.5 s must leave the pet with no audio or animation.
		string early = Session.Run("BedRoom", "", "wait 0.1", "click Button - LightToggleButton", "wait 0.5", "click Button - LightToggleButton", "wait 2", "show Character(Clone)");
		Assert.Contains("Character(Clone) active audio=- animation=- ", early);
	}

	[Fact]
	public void SleepBonusCoinPaysFiveAndItsEndWakesThePet()
	{
		// The collect button cannot be clicked until ActivateBonusCollectButton is sent. Then 7 +
		// 5 = 12 coins are shown and saved, and BonusCoinEnded hides the coin, sets the light back
		// to 0.5 and returns to Idle.
		string output = Session.Run("BedRoom", "MyCoins = 7\n", "wait 0.1", "click Button - LightToggleButton", "wait 5", "show BonusCoin",
			"wait 5", "click Button - CollectCoins", "send BonusCoin : ActivateBonusCollectButton", "click Button - CollectCoins",
			"show CoinsNumber", "show BonusText", "prefs", "send BonusCoin : BonusCoinEnded", "show BonusCoin", "show Room Light", "show Character(Clone)");
		foreach (string line in new[] { "BonusCoin inactive", "not clickable: Button - CollectCoins", "CoinsNumber active text=\"12\"", "BonusText active text=\"+5\"",
			"MyCoins = 12\n", "BonusCoin inactive sprite=BonusCoin animator=AddBonusCoins", "Room Light active intensity=0.5", "animation=Idle " })
			Assert.Contains(line, output);
	}

	[Fact]
	public void BackAndEscapeOpenTheSkinChooserButNotWhileAPopupIsOpen()
	{
		// Back and Escape both open MainScene's skin chooser and carry the coins over.
		foreach (string back in new[] { "click Button - Back", "key Escape" })
		{
			string chooser = Session.Run("BedRoom", "MyCoins = 10\n", back, "wait 0.1", "show Play", "show CoinsNumber");
			Assert.Contains("scene MainScene", chooser);
			Assert.Contains("ChooseTextureCanvas/Play active", chooser);
			Assert.Contains("CoinsNumber active text=\"10\"", chooser);
		}
		// An open popup blocks both Back and Escape. Only after No does Escape load MainScene, so
		// the label prints first.
		string output = Session.Run("BathRoom", "", "wait 0.1", "click Button - Gym", "click Button - Back", "key Escape", "show Label", "click No", "key Escape");
		Assert.True(output.IndexOf("Label active") < output.IndexOf("scene MainScene"));
	}

	[Fact]
	public void MiniGamesAndCoinsScreensOpenAndGoBackToTheRoom()
	{
		// Trim and then Substring(6) remove "scene " from each load line, leaving only the names
		// joined by spaces.
		Func<string, string> scenes = output => string.Join(" ", Shown(output, "scene").Select(l => l.Trim().Substring(6)));
		Assert.Equal("BathRoom MiniGames BathRoom MiniGames MiniGame4 MiniGames BathRoom BedRoom FreeCoins BedRoom", scenes(Session.Run("BathRoom", "",
			"wait 0.1", "click Button - MiniGames", "click Back", "click Button - MiniGames", "click Play MiniGame4", "click Exit", "click Back",
			"click Button - Bedroom", "wait 2", "click Button - Coins", "click Back")));
	}

	[Fact]
	public void BathRoomSoapButtonShowsTheSoap()
	{
		string output = Session.Run("BathRoom", "", "wait 0.1", "show Soap1", "click Button - Soap", "show Soap1");
		Assert.Contains("Soap1 active sprite=soap1 hidden\n", output);
		Assert.Contains("Soap1 active sprite=soap1\n", output);
	}

	[Fact]
	public void PlaygroundEggsThingsAndTheCharactersAnimationEvents()
	{
		// After Animation 1 and an egg hit one second later, the pet must still show Dance, while
		// a hit 1.2 s after that shows Hit. The sent events then set isJumping with the entrance
		// sprite, and the stop event leaves the exit sprite.
		string output = Session.Run("PlayGround", "", "wait 0.1", "hit Egg : Character(Clone)", "click Button - Animation 1", "wait 1",
			"hit Egg : Character(Clone)", "show Character(Clone)", "wait 1.2", "hit Egg : Character(Clone)", "show Character(Clone)",
			"send Object3 : OnMouseUpAsButton", "send Thing1 : OnMouseUpAsButton", "show Object3Animation", "show Thing1Animation",
			"send Character(Clone) : jumpingAnimationStarted", "send Character(Clone) : SpriteAnimatorEntrance", "wait 0.1", "show Character(Clone)",
			"send Character(Clone) : jumpingAnimationEnded", "send Character(Clone) : SpriteAnimatorPlayAnimation 1",
			"send Character(Clone) : SpriteAnimatorStopAnimations", "wait 1", "show Character(Clone)");
		string[] pet = Shown(output, "Character(Clone)");
		Assert.Contains("animation=Dance ", pet[0]);
		Assert.Contains("animation=Hit ", pet[1]);
		Assert.Contains("Object3Animation active animator=Interact", output);
		Assert.Contains("Thing1Animation active animator=Interact", output);
		Assert.EndsWith("animator= +isJumping sprite=entrance1", pet[2]);
		Assert.EndsWith("animator= sprite=exit0", pet[3]);
	}
}
