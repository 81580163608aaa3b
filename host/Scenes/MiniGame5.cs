// Mini game 5's menu (with the music object that lives on), game over (with its tune, MuteMusic) and leaderboard,
// and its four difficulty scenes: their runs are not in the scripts, so they hold only the start pop-up's sound
// (PrefabSound).
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
	/// <summary>
	/// Register maps seven scene names onto four builders; the four difficulty scenes all share
	/// Run, so they build the same single object.
	/// </summary>
	public class MiniGame5 : IArea
	{
		public void Register()
		{
			Scene(MiniGame5_Scenes.MINI_GAME_5_MAINMENU_SCENE, Menu);
			Scene(MiniGame5_Scenes.MINI_GAME_5_EASY_SCENE, Run);
			Scene(MiniGame5_Scenes.MINI_GAME_5_NORMAL_SCENE, Run);
			Scene(MiniGame5_Scenes.MINI_GAME_5_HARD_SCENE, Run);
			Scene(MiniGame5_Scenes.MINI_GAME_5_EXPERT_SCENE, Run);
			Scene(MiniGame5_Scenes.MINI_GAME_5_GAMEOVER_SCENE, GameOver);
			Scene(MiniGame5_Scenes.MINI_GAME_5_LEADERBOARD_SCENE, Leaderboard);
		}

		static void Menu()
		{
			// No other builder here makes a BackgroundMusic object; the game-over scene has its
			// own GameOverMusic instead.
			GameObject music = Obj("BackgroundMusic");
			Audio(music, "MiniGame5Music");
			music.AddComponent<MiniGame5_BackgroundMusic>();

			GameObject canvas = Canvas("Canvas");
			MiniGame5_ButtonHandler menu = canvas.AddComponent<MiniGame5_ButtonHandler>();
			menu.spriteSound_On = Sprite("spriteSound_On");
			menu.spriteSound_Off = Sprite("spriteSound_Off");
			menu.spriteMusic_On = Sprite("spriteMusic_On");
			menu.spriteMusic_Off = Sprite("spriteMusic_Off");
			// The handler gets both the on and off sprites of sound and music and keeps the
			// objects of these two buttons, the only buttons it holds; the rest reach it only
			// through their click handlers.
			menu.Button_Sound = Button("Button_Sound", canvas, menu.OnButton_Sound).gameObject;
			menu.Button_Music = Button("Button_Music", canvas, menu.OnButton_Music).gameObject;
			Button("Button_Easy", canvas, menu.OnButton_Easy);
			Button("Button_Normal", canvas, menu.OnButton_Normal);
			Button("Button_Hard", canvas, menu.OnButton_Hard);
			Button("Button_Expert", canvas, menu.OnButton_Expert);
			Button("Button_Leaderboard", canvas, menu.OnButton_Leaderboard);
			Button("Button_Exit", canvas, menu.OnButton_Exit);
		}

		static void Run()
		{
			GameObject popup = Obj("StartPopup");
			Audio(popup, "PopupSound");
			popup.AddComponent<PrefabSound>();
		}

		static void GameOver()
		{
			GameObject music = Obj("GameOverMusic");
			Audio(music, "GameOverMusic");
			music.AddComponent<MuteMusic>();

			GameObject canvas = Canvas("Canvas");
			MiniGame5_GameOver over = canvas.AddComponent<MiniGame5_GameOver>();
			over.scoreText = Text("ScoreText", canvas);
			over.userName = Text("UserName", canvas);
			// The keyboard button calls OpenKeyboard on the same component that holds the userName
			// Text.
			Button("Button_Keyboard", canvas, over.OpenKeyboard);
		}

		static void Leaderboard()
		{
			GameObject canvas = Canvas("Canvas");
			MiniGame5_Leaderboard board = canvas.AddComponent<MiniGame5_Leaderboard>();
			// Ten rows, Row1 to Row10: index i belongs to row i + 1, so score[0] and userName[0]
			// are the two Texts of Row1.
			board.score = new Text[10];
			board.userName = new Text[10];
			for (int i = 0; i < 10; i++)
			{
				GameObject row = Obj("Row" + (i + 1), canvas);
				board.score[i] = Text("Score", row);
				board.userName[i] = Text("Name", row);
			}
			Button("Button_Back", canvas, board.OnButtonBack);
		}
	}
}
