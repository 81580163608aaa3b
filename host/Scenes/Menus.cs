// The menu screens: the skin chooser (MainScene, which the rooms' Back opens), the free coins screen and the mini games screen.
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
	public class Menus : IArea
	{
		public static readonly string[] MiniGames = { "MiniGame1", "MiniGame2", MiniGame3Scenes.MINI_GAME_3_MENU_SCENE, Scenes.MINI_GAME_4, MiniGame5_Scenes.MINI_GAME_5_MAINMENU_SCENE };

		public void Register()
		{
			Scene("MainScene", ChooseTexture);
			Scene(Scenes.FREE_COINS_SCENE, FreeCoins);
			Scene(Scenes.MINI_GAMES_SCENE, MiniGamesScreen);
		}

		// The model on its turning holder, whose Animator plays the slide and sends its events to
		// CharacterHolderScript; the arrows, Play with its lock and the coin count.
		static void ChooseTexture()
		{
			MainCamera();
			GameObject holder = Obj("CharacterHolder");
			CharacterHolderScript turner = holder.AddComponent<CharacterHolderScript>();
			Animator slide = holder.AddComponent<Animator>();
			SkinnedMeshRenderer model = Add<SkinnedMeshRenderer>("Model", holder);
			model.materials = new[] { new Material(), new Material(), new Material(), new Material(), new Material(), new Material() };

			GameObject canvas = Canvas("ChooseTextureCanvas");
			ChoseTextureButtons chooser = canvas.AddComponent<ChoseTextureButtons>();
			chooser.anim = slide;
			chooser.materialHolder = model;
			chooser.textureBody = new[] { Texture("yellowBody"), Texture("whiteBody") };
			chooser.textureHead = new[] { Texture("yellowHead"), Texture("whiteHead") };
			chooser.textureTail = new[] { Texture("yellowTail"), Texture("whiteTail") };
			chooser.textureHair = new[] { Texture("yellowHair"), Texture("whiteHair") };
			turner.LeftArrow = Button("LeftArrow", canvas, chooser.OnButtonLeftArrow);
			turner.RightArrow = Button("RightArrow", canvas, chooser.OnButtonRightArrow);
			chooser.btnPlay = Button("Play", canvas, chooser.OnButton_Play).gameObject;
			Obj("Lock Indicator", chooser.btnPlay).AddComponent<Image>();
			Text("CoinsNumber", Obj("Money", canvas));
		}

		// The coins panel: its count (Money/Novci), the free panel with the rewarded video and the
		// purchase buttons, the purchase panel that the purchase button opens, and Back.
		static void FreeCoins()
		{
			CoinsPanel panel = CoinsCanvas("FreeCoinsCanvas");
			panel.freeCoinsPanel = Obj("FreeCoinsPanel", panel.gameObject);
			Button("RewardedVideo", panel.freeCoinsPanel, panel.GetComponent<AdButtons>().OnButton_RewardedVideo);
			Button("Purchase", panel.freeCoinsPanel, panel.purchaseButton);
			panel.purchaseCoinsPanel = Inactive(Obj("PurchaseCoinsPanel", panel.gameObject));
			Text("Coins", panel.gameObject).gameObject.AddComponent<CoinsRefresh>();
			Button("Back", panel.gameObject, panel.GetComponent<AdButtons>().OnButton_Back);
		}

		// A button for each mini game, the rewarded video, Back, and the coin count that a reward refreshes.
		static void MiniGamesScreen()
		{
			CoinsPanel panel = CoinsCanvas("MiniGamesCanvas");
			AdButtons buttons = panel.GetComponent<AdButtons>();
			foreach (string game in MiniGames)
			{
				string scene = game;
				Button("Play " + game, panel.gameObject, () => buttons.OnButton_MiniGame(scene));
			}
			Button("RewardedVideo", panel.gameObject, buttons.OnButton_RewardedVideo);
			Button("Back", panel.gameObject, buttons.OnButton_Back);
		}

		static CoinsPanel CoinsCanvas(string name)
		{
			GameObject canvas = Canvas(name);
			canvas.AddComponent<AdButtons>();
			Text("Novci", Obj("Money", canvas));
			return canvas.AddComponent<CoinsPanel>();
		}
	}
}
