// Mini game 3, the math runner: its menu, loading, game, game-over, how-to and leaderboard scenes.
using System;
using UnityEditor.Events;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
	public class MiniGame3 : IArea
	{
		/// <summary>
		/// The layer index used by the ground object, and the index Play registers under the name
		/// "Ground".
		/// </summary>
		public const int GroundLayer = 8;

		public void Register()
		{
			Scene(MiniGame3Scenes.MINI_GAME_3_MENU_SCENE, Menu);
			// The loading scene holds only a LoadingScene component.
			Scene(MiniGame3Scenes.MINI_GAME_3_LOADING_SCENE, () => Add<LoadingScene>("LoadingScene"));
			Scene(MiniGame3Scenes.MINI_GAME_3_GAME_SCENE, Play);
			Scene(MiniGame3Scenes.MINI_GAME_3_GAMEOVER_SCENE, GameOver);
			Scene(MiniGame3Scenes.MINI_GAME_3_HOWTO_SCENE, HowTo);
			Scene(MiniGame3Scenes.MINI_GAME_3_LEADERBOARD_SCENE, Leaderboard);
		}

		// The canvas's tap sound, played by each of its buttons besides the button's own handler.
		static ButtonTapSound TapSound(GameObject canvas)
		{
			// The AudioSource goes on the canvas itself, next to ButtonTapSound.
			Audio(canvas);
			ButtonTapSound tap = canvas.AddComponent<ButtonTapSound>();
			tap.buttonTapSound = Clip("buttonTap");
			return tap;
		}

		static Button Tapped(Button button, ButtonTapSound tap)
		{
			// Added after the button's own handler, so the handler runs before the tap sound.
			UnityEventTools.AddPersistentListener(button.onClick, tap.PlayButtonTapSound);
			return button;
		}

		// A sprite button that carries its own script (Buttons, MenuButtons), wired to one of its methods.
		static T Own<T>(string name, GameObject parent, Func<T, UnityAction> handler) where T : Component
		{
			// The button, a SpriteRenderer and the script all share one object; handler picks the
			// method from that new script, e.g. b => b.OnButton_Play, and the script is returned
			// so callers can put children under its object.
			Button button = Button(name, parent);
			button.gameObject.AddComponent<SpriteRenderer>();
			T script = button.gameObject.AddComponent<T>();
			UnityEventTools.AddPersistentListener(button.onClick, handler(script));
			return script;
		}

		static void Menu()
		{
			MainCamera();
			MenuScene menu = Add<MenuScene>("MenuScene");
			menu.btnClip = Clip("btnClip");
			menu.monster = Obj("monster", null, -12, -2);
			Audio(Add<BackgroundMusic>("BackgroundMusic").gameObject, "music").loop = true;
			GameObject canvas = Canvas("Canvas");
			MiniGame3_ButtonHandler handler = canvas.AddComponent<MiniGame3_ButtonHandler>();
			ButtonTapSound tap = TapSound(canvas);
			// One text serves as the best score for both MenuScene and the button handler.
			menu.bestNumber = handler.BestScore = Text("BestNumber", canvas);
			handler.soundSpriteOn = Sprite("soundOn");
			handler.soundSpriteOff = Sprite("soundOff");
			// Every menu button plays the tap sound after its own handler; the handler is also
			// given the sound button's Image.
			handler.soundButton = Tapped(Button("Sound", canvas, handler.OnButtonSound), tap).GetComponent<Image>();
			Tapped(Button("Play", canvas, handler.OnButtonPlay), tap);
			Tapped(Button("Info", canvas, handler.OnButtonInfo), tap);
			Tapped(Button("Leaderboard", canvas, handler.OnButtonLeaderboard), tap);
			Tapped(Button("Exit", canvas, handler.OnButtonExit), tap);
		}

		static GameObject Obstacle(string name, float y)
		{
			// Obstacles start at x = 11, to the right of the player at x = -6.
			GameObject obstacle = Obj(name, null, 11, y);
			obstacle.AddComponent<SpriteRenderer>();
			obstacle.AddComponent<BoxCollider2D>();
			obstacle.AddComponent<Obstacle>();
			return obstacle;
		}

		static void Play()
		{
			MainCamera();
			// The layer name is registered before the ground is made, so name lookups and the
			// ground's layer agree.
			LayerMask.Layers["Ground"] = GroundLayer;
			Add<BgScroller>("background").gameObject.AddComponent<MeshRenderer>();
			GameObject ground = Obj("ground", null, 0, -3.5f);
			ground.layer = GroundLayer;
			// The ground is a 30 by 1 collider below the player, scrolled at a speed of 0.5.
			ground.AddComponent<BoxCollider2D>().size = new Vector2(30, 1);
			ground.AddComponent<SpriteRenderer>();
			ground.AddComponent<Scroller>().speed = 0.5f;
			Add<GearRotate>("gearL");
			Add<GearRotate>("gearR");

			GameObject player = Obj("Player", null, -6, -2);
			player.tag = "Player";
			player.AddComponent<Animator>();
			player.AddComponent<Rigidbody2D>();
			player.AddComponent<PlayerControl>();
			// groundCheck hangs 1.2 units below the player's origin.
			Obj("groundCheck", player, 0, -1.2f);
			Obstacle("obs-down", -2.5f);
			Obstacle("obs-up", -0.5f);

			GameScene game = Add<GameScene>("GameScene");
			game.deadClip = Clip("dead");
			game.jumpClip = Clip("jump");
			game.slideClip = Clip("slide");
			game.btnClip = Clip("btnClip");
			game.correctClip = Clip("correct");
			game.wrongClip = Clip("wrong");
			GameObject canvas = Canvas("Canvas");
			game.scoreNumber = Text("ScoreNumber", canvas);
			game.timeNumber = Text("TimeNumber", canvas);
			game.num1 = Text("Num1", canvas);
			game.symbol = Text("Symbol", canvas);
			game.num2 = Text("Num2", canvas);
			GameObject buttons = Obj("GameButtons", canvas);
			// Each answer's Text is a child of its Buttons object.
			game.ans1 = Text("Text", Own<Buttons>("Answer1", buttons, b => b.OnButton_Answer1).gameObject);
			game.ans2 = Text("Text", Own<Buttons>("Answer2", buttons, b => b.OnButton_Answer2).gameObject);
			Own<Buttons>("Up", buttons, b => b.OnButton_UpArrow);
			Own<Buttons>("Down", buttons, b => b.OnButton_DownArrow);
			// Home uses the game scene's own handler, not a Buttons script.
			Button("Home", canvas, game.OnButtonHome);
		}

		static void GameOver()
		{
			MainCamera();
			GameObject canvas = Canvas("Canvas");
			GameOverScene over = canvas.AddComponent<GameOverScene>();
			over.btnClip = Clip("btnClip");
			over.scoreNumber = Text("ScoreNumber", canvas);
			over.bestNumber = Text("BestNumber", canvas);
			over.overText = Text("OverText", canvas);
			// The name field is a button that opens the keyboard; its text starts as "Cowboy".
			over.userName = Text("Text", Button("UserName", canvas, over.OnButtonShowKeyboard).gameObject, "Cowboy");
			Button("Play", canvas, over.OnButtonPlay);
			Button("Home", canvas, over.OnButtonHome);
			Button("Advert", canvas, over.ShowAdvertisement);
		}

		static void HowTo()
		{
			// There is no camera or canvas; the two buttons are root objects, each carrying a
			// MenuButtons script.
			Add<HowToScene>("HowToScene").btnClip = Clip("btnClip");
			Own<MenuButtons>("Play", null, b => b.OnButton_Play);
			Own<MenuButtons>("Home", null, b => b.OnButton_Home);
		}

		static void Leaderboard()
		{
			GameObject canvas = Canvas("Canvas");
			MiniGame3_Leaderboard board = canvas.AddComponent<MiniGame3_Leaderboard>();
			// Ten rows, where index i holds Row(i+1), so Row1 is index 0.
			board.score = new Text[10];
			board.userName = new Text[10];
			for (int i = 0; i < 10; i++)
			{
				GameObject row = Obj("Row" + (i + 1), canvas);
				board.userName[i] = Text("Name", row);
				board.score[i] = Text("Score", row);
			}
			// Back gets the canvas's tap sound, which plays after OnButtonBack.
			Tapped(Button("Back", canvas, board.OnButtonBack), TapSound(canvas));
		}
	}
}
