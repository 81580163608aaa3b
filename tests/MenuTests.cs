/*
 * Drives the menu scenes through Session scripts, then checks the printed trace, the saved
 * PlayerPrefs and objects in the scene. Each test runs a scene with a prefs text and a list of
 * commands such as wait, click, show, send, key, tap and load, then matches lines of the returned
 * output. Lines often reduces that output to a '|'-joined sequence of ad and scene lines, so their
 * order can be compared as one string. Tests that change the shared Persistent settings set them
 * back in finally blocks, so a failing assertion does not carry into later tests. MiniGame1Tests
 * reuses Lines and the ad-line constants.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Host;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Prefixes shared with the mini-game tests: Send addresses a message to the
	/// AdvertisementsManager object, Admob is completed with an ad unit number such as 3, and
	/// Heyzap is a whole expected line.
	/// </summary>
	internal const string Send = "send AdvertisementsManager : ", Admob = "[ad] admob interstitial admob-interstitial-", Heyzap = "[ad] heyzap interstitial heyzap-publisher";

	/// <summary>
	/// Trims every line, which also drops a trailing \r, and keeps those that start with pattern;
	/// the group makes ^ anchor each alternative, so 'scene|\[ad]' becomes ^(scene|\[ad]). The
	/// default keeps '[ad] heyzap interstitial heyzap-publisher' but drops '[ad] banner shown'.
	/// </summary>
	internal static string Lines(string output, string pattern = @"\[ad] (?!banner)")
	{
		return string.Join("|", output.Split('\n').Select(l => l.Trim()).Where(l => Regex.IsMatch(l, "^(" + pattern + ")")));
	}

	/// <summary>
	/// Name of the main texture in material slot 4 of the SkinnedMeshRenderer at path, compared
	/// with whiteBody to tell the skin; it throws unless the object, the renderer and at least five
	/// materials are there.
	/// </summary>
	static string Wears(string path)
	{
		return Session.Find(path).GetComponent<SkinnedMeshRenderer>().materials[4].mainTexture.name;
	}

	[Fact]
	public void SkinChooserStepsSlidesAndBuysTheWhiteTiger()
	{
		// 600 coins cover the 500-coin White Tiger; the sends to CharacterHolder switch its input
		// off and back on, so the arrows are shown in both states.
		string output = Session.Run("MainScene", "MyCoins = 600\n", "wait 0.1", "show Play", "click LeftArrow", "click RightArrow", "click RightArrow",
			"show CharacterHolder", "show Play", "send CharacterHolder : DisableInput", "show LeftArrow", "send CharacterHolder : SetTexture",
			"send CharacterHolder : EnableInput", "show LeftArrow", "show RightArrow", "click Play", "show Label", "click Yes", "show Label", "click OK", "show Play");
		Assert.Contains("Play unlocked", output);
		Assert.Contains("animator=SlideToLeft", output);
		Assert.Contains("Play locked", output);
		// After EnableInput the LeftArrow line must carry no not-interactable flag, and the line
		// right before it must end with one.
		Assert.Contains("not-interactable" + Environment.NewLine + "ChooseTextureCanvas/LeftArrow active sprite=LeftArrow" + Environment.NewLine, output);
		Assert.Contains("RightArrow not-interactable", output);
		Assert.Contains("text=\"Do you want to buy the White Tiger for 500 coins?\"", output);
		Assert.Contains("text=\"White Tiger Purchased Successfully..!\"", output);
		// The last show Play comes after the purchase and OK, so the button must be unlocked
		// again.
		Assert.EndsWith("Play unlocked" + Environment.NewLine, output);
		Assert.Equal("whiteBody", Wears("Model"));
		// 600 - 500 = 100 coins remain; Texture_1 marks the tiger as owned and TextureMaterial = 1
		// selects it.
		Assert.Equal(new[] { 100, 1, 1 }, new[] { "MyCoins", "Texture_1", "TextureMaterial" }.Select(k => PlayerPrefs.GetInt(k)));
	}

	[Fact]
	public void SkinChooserRefusesShortCoinsAndReturnsOnEscapeOrDefault()
	{
		// 100 coins fall short of 500, so the purchase is refused and no skin key is written.
		string output = Session.Run("MainScene", "MyCoins = 100\n", "wait 0.1", "click RightArrow", "click Play", "click Yes", "show Label", "click OK", "key Escape");
		Assert.Contains("text=\"You do not have enough coins to buy the White Tiger!\"", output);
		Assert.Contains("scene MainRoom", output);
		Assert.False(PlayerPrefs.HasKey("Texture_1") || PlayerPrefs.HasKey("TextureMaterial"));
		// This run starts with the tiger owned and selected; LeftArrow returns to the default
		// skin, and the -1 fallback below proves that TextureMaterial = 0 is really written, not
		// just absent.
		output = Session.Run("MainScene", "TextureMaterial = 1\nTexture_1 = 1\n", "wait 0.1", "click LeftArrow", "click Play");
		Assert.Contains("scene MainRoom", output);
		Assert.Equal(0, PlayerPrefs.GetInt("TextureMaterial", -1));
	}

	[Fact]
	public void ModelTurnsWithADragAndKeepsTurningAfterRelease()
	{
		// Mouse X at 100 during the tap turns the model, and setting the axis back to 0 releases
		// it.
		Session.Run("MainScene", null, "wait 0.1", "axis Mouse X 100", "tap 540 960", "axis Mouse X 0");
		float released = Session.Find("CharacterHolder").transform.eulerAngles.y;
		Game.Run("wait 0.02");
		// More than 18 degrees in the next 0.02 s shows that the turn goes on with no input.
		Assert.True(Mathf.Abs(Session.Find("CharacterHolder").transform.eulerAngles.y - released) > 18f);
	}

	[Fact]
	public void ChooserOpensOnTheSavedSkinAndTheRoomsWearIt()
	{
		const string bought = "TextureMaterial = 1\nTexture_1 = 1\n";
		// With the tiger saved, the model must wear it as soon as the chooser loads, before any
		// click.
		Session.Run("MainScene", bought, "wait 0.1");
		Assert.Equal("whiteBody", Wears("Model"));
		Assert.Contains("scene MainRoom", Session.Run("MainScene", bought, "wait 0.1", "click Play", "wait 0.1"));
		Assert.Equal(1, PlayerPrefs.GetInt("TextureMaterial"));
		// The clone in MainRoom wears the same skin, so the choice carries across scenes.
		Assert.Equal("whiteBody", Wears("Character(Clone)"));
	}

	[Fact]
	public void FreeCoinsShowsTheCoinsPaysARewardAndOpensThePurchasePanel()
	{
		string output = Session.Run("FreeCoins", null, "wait 0.1", "show Novci", "show Coins");
		Assert.Contains("Novci active text=\"0\"", output);
		Assert.Contains("Coins active text=\"0\"", output);
		// Coins is shown before the reward, so it reads the saved 30; Novci is shown after it and
		// reads 30 + 50 = 80.
		output = Session.Run("FreeCoins", "MyCoins = 30\n", "wait 0.1", "show Coins", "click RewardedVideo", "wait 0.1", "show Novci", "click Purchase", "show FreeCoinsPanel", "show PurchaseCoinsPanel");
		Assert.Contains("Coins active text=\"30\"", output);
		Assert.Contains("Novci active text=\"80\"", output);
		Assert.Contains("FreeCoinsPanel inactive", output);
		Assert.Contains("PurchaseCoinsPanel active", output);
		Assert.Equal(80, PlayerPrefs.GetInt("MyCoins"));
	}

	[Fact]
	public void EachShowPassesOverUnitsWithoutIds()
	{
		string[] play = { Admob + "1", "[ad] facebook interstitial facebook-interstitial-1", Heyzap, "[ad] cross promotion -1" };
		// blank[0] changes nothing, and each later entry empties one more ID.
		Action<AdvertisementsManager>[] blank = { a => { }, a => a.AdMobInterstitialID_1 = "", a => a.FacebookInterstitialID_1 = "", a => a.heyzapPublisherID = "" };
		Action<AdvertisementsManager> ids = null;
		// Persistent.Ids is static, so finally clears it even when an assertion fails.
		try
		{
			for (int i = 0; i < play.Length; i++)
			{
				// ids += blank[i] chains delegates, so run i blanks every ID from blank[1] to
				// blank[i]; run 3 has the AdMob, Facebook and Heyzap IDs all empty.
				Persistent.Ids = ids += blank[i];
				string output = Session.Run("MiniGames", null, "wait 0.1", Send + "ShowPlayInterstitial", Send + "ShowRewardedVideo", "wait 0.1", "show Novci");
				// The play interstitial falls back from AdMob to Facebook, Heyzap and then cross
				// promotion as the IDs go; the rewarded video stays on Heyzap until run 3 blanks
				// its ID, then uses AdMob.
				Assert.Equal(play[i] + "|[ad] " + (i < 3 ? "heyzap rewarded heyzap-publisher" : "admob rewarded admob-rewarded-1"), Lines(output));
				// Each run starts from null prefs and must end with exactly the 50-coin reward.
				Assert.Contains("Novci active text=\"50\"", output);
				Assert.Equal(50, PlayerPrefs.GetInt("MyCoins"));
			}
		}
		finally { Persistent.Ids = null; }
	}

	[Fact]
	public void PerGameCountersShowTheirAdsAndStartOver()
	{
		// Builds 'adcounterPlayerprefsForMiniGame1 = 2\n' through '...MiniGame5 = 7\n', with i + 1
		// naming the game.
		string prefs = string.Concat(new[] { 2, 5, 3, 5, 7 }.Select((n, i) => "adcounterPlayerprefsForMiniGame" + (i + 1) + " = " + n + "\n"));
		// Eight sends reach five games, with games 1, 2 and 5 sent twice; only six ad lines are
		// expected, so some sends show nothing.
		string output = Session.Run("MiniGames", prefs, "wait 0.1", Send + "ShowMiniGame1Interstitial", Send + "ShowMiniGame2Interstitial", Send + "ShowMiniGame3Interstitial",
			Send + "ShowMiniGame4Interstitial", Send + "ShowMiniGame5Interstitial", Send + "ShowMiniGame2Interstitial", Send + "ShowMiniGame5Interstitial", Send + "ShowMiniGame1Interstitial");
		Assert.Equal(string.Join("|", Admob + 3, Admob + 4, Heyzap, Admob + 1, Admob + 2, Heyzap), Lines(output));
		// Game 1 goes from 2 to 4 and game 3 from 3 to 4, while game 4 goes from 5 to 0 on one
		// send and games 2 and 5 end at 1 after two sends, so these counters start over.
		Assert.Equal(new[] { 4, 1, 4, 0, 1 }, Enumerable.Range(1, 5).Select(i => PlayerPrefs.GetInt("adcounterPlayerprefsForMiniGame" + i)));
	}

	[Fact]
	public void InterstitialFadesAfterBannerFollowsScreensDestroyEndsAds()
	{
		// Runs the default scene, visits MiniGames and comes back; after DestroyInterstitials the
		// expected trace has no ad line for ShowPlayInterstitial.
		string output = Session.Run(null, null, "wait 0.1", "click Button - MiniGames", "wait 0.1", "click Back", "show FadeImage", "wait 2", "show LoadingText",
			"load FreeCoins", Send + "DestroyInterstitials", Send + "ShowPlayInterstitial", "load MiniGames");
		Assert.Contains("FadeImage active sprite=FadeImage" + Environment.NewLine, output);
		// A separate run checks that MiniGames, opened directly, also ends with the banner shown.
		Assert.EndsWith("[ad] banner shown", Lines(Session.Run("MiniGames", null, "wait 0.1"), @"\[ad] banner"));
		Assert.Contains("LoadingText active text=\"LOADING...\" alpha=0", output);
		// The banner shows in MiniGames and FreeCoins and hides in MainRoom, and leaving MiniGames
		// by Back shows AdMob unit 2.
		Assert.EndsWith("scene MiniGames|[ad] banner shown|" + Admob + "2|scene MainRoom|[ad] banner hidden|scene FreeCoins|[ad] banner shown|scene MiniGames", Lines(output, @"scene|\[ad]"));
	}

	[Fact]
	public void CrossPromoButtonCyclesThePromosAndShowsThem()
	{
		// Each line of the list holds an id and an image, and the button clicks are expected to
		// cycle 7, 9 and then 7 again.
		string list = Path.Combine(Directory.CreateTempSubdirectory().FullName, "promos.txt");
		File.WriteAllText(list, "7 a.png\n9 b.png\n");
		Persistent.PromoList = list;
		// PromoList is set back to promos.txt in finally, so later tests read the usual list.
		try
		{
			// The button is shown before the 5 s wait, when it must still be inactive, and each
			// later click comes 3 s after the one before.
			string output = Session.Run(null, null, "wait 0.1", "show CrossPromoButton", "wait 5", "click CrossPromoButton", "wait 3", "click CrossPromoButton", "wait 3",
				"click CrossPromoButton", Send + "ShowCrossPromotion");
			Assert.Contains("CrossPromoButton inactive", output);
			// A ShowCrossPromotion sent directly gives -1 rather than the next promo.
			Assert.Equal("[ad] cross promotion 7|[ad] cross promotion 9|[ad] cross promotion 7|[ad] cross promotion -1", Lines(output));
			// The last click leaves the scale off one; Session.Then goes on in the same session,
			// and 0.5 s later the scale must be back.
			Assert.NotEqual(Vector3.one, Session.Find("CrossPromoButton").transform.localScale);
			Session.Then("wait 0.5");
			Assert.Equal(Vector3.one, Session.Find("CrossPromoButton").transform.localScale);
		}
		finally { Persistent.PromoList = "promos.txt"; }
	}

	[Fact]
	public void MiniGamesScreenPlaysEachGameAfterAnAdAndGoesBack()
	{
		string[] games = { "MiniGame1", "MiniGame2", "MiniGame3_MenuScene", "MiniGame4", "MiniGame5_mainMenu" };
		// Each game gets a short wait, a click on its Play button and a load back to MiniGames;
		// the rewarded video and Back come at the end.
		string output = Session.Run(Scenes.MINI_GAMES_SCENE, "MyCoins = 10\n", games.SelectMany(g => new[] { "wait 0.1", "click Play " + g, "load MiniGames" })
			.Concat(new[] { "wait 0.1", "click RewardedVideo", "wait 0.1", "show Novci", "click Back" }).ToArray());
		// Each game is preceded by AdMob unit 1, the rewarded video goes to Heyzap, and Back shows
		// AdMob unit 2 before MainRoom.
		Assert.Equal("scene MiniGames|" + string.Concat(games.Select(g => Admob + "1|scene " + g + "|scene MiniGames|")) + "[ad] heyzap rewarded heyzap-publisher|" + Admob + "2|scene MainRoom",
			Lines(output, @"\[ad] (?!banner)|scene"));
		// 10 saved coins plus the 50-coin reward.
		Assert.Contains("Novci active text=\"60\"", output);
	}
}
