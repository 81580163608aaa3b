// Mini game 2, the tile game: the scene MiniGame2 (first panel, menu panels, generator, timer slider, score,
// game-over texts, sound button) and the Resources prefab Tile that generator lays out in rows.
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
	public class MiniGame2 : IArea
	{
		public void Register()
		{
			// The Tile prefab is built at registration, outside any scene, and put in Resources as
			// "Tile" so it can be loaded by name.
			EngineLoop.Build(() =>
			{
				GameObject tile = Obj("Tile");
				tile.AddComponent<SpriteRenderer>().sprite = Sprite("Tile");
				Prefab(tile, "Tile");
			});
			Scene("MiniGame2", Make);
		}

		static void Make()
		{
			MainCamera();
			GameObject canvas = Canvas("Canvas");

			// The main panel starts inactive; the first panel's Continue button is given it as
			// StartGameObject.
			GameObject main = Inactive(Obj("MainPanel", canvas));
			MainPanelController panels = main.AddComponent<MainPanelController>();
			SoundControl sound = main.AddComponent<SoundControl>();
			sound.spriteSoundOn = Sprite("spriteSoundOn");
			sound.spriteSoundOff = Sprite("spriteSoundOff");
			panels.mainPanel = main;
			panels.startPanel = Obj("StartPanel", main);
			Button("Button_Start", panels.startPanel, panels.OnButton_Start);
			Button("Button_Instructions", panels.startPanel, panels.OnButton_Instructions);
			Button("Button_Exit", panels.startPanel, panels.OnButton_Exit);
			Button("Button_Sound", panels.startPanel, sound.OnButton_Sound);
			Text("HighScore", panels.startPanel).gameObject.AddComponent<HighScoreUpdate>();
			panels.instructionsPanel = Obj("InstructionsPanel", main);
			Button("Button_Back", panels.instructionsPanel, panels.OnButton_BackFromInstructions);
			// The slider sits on the canvas, not on the main panel, and starts inactive; the panel
			// controller and the timer share it.
			Slider slider = Add<Slider>("Slider", canvas);
			panels.slider = Inactive(slider.gameObject);

			GameObject first = Obj("FirstPanel", canvas);
			FirstPanelController firstPanel = first.AddComponent<FirstPanelController>();
			firstPanel.StartGameObject = main;
			Button("Button_Continue", first, firstPanel.ContinueButton);

			// The game over object starts inactive and is held by both the timer and generator;
			// its shadow text is given the main text as norm.
			GameObject gameOver = Inactive(Obj("GameOver"));
			GameOverRetr retry = gameOver.AddComponent<GameOverRetr>();
			retry.gt1 = Add<GUIText>("Text", gameOver);
			retry.gt1.text = "GAME OVER";
			retry.gt1.gameObject.AddComponent<GameOver>();
			retry.gt2 = Add<GUIText>("Shadow", gameOver);
			retry.gt2.gameObject.AddComponent<OmbraGUI>().norm = retry.gt1;

			// The timer object starts inactive, and generator gets its GameObject.
			Timer timer = Inactive(Obj("Timer")).AddComponent<Timer>();
			timer.slider = slider;
			timer.gameOver = gameOver;

			Obj("Score").AddComponent<GUIText>().gameObject.AddComponent<ScoreGUI>();

			GameObject gen = Obj("generator");
			generator tiles = gen.AddComponent<generator>();
			tiles.TileSprite = Sprite("Tile");
			tiles.gameover = gameOver;
			tiles.timer = timer.gameObject;
			// The tap sound plays from an AudioSource on the generator's own object.
			tiles.sound = Audio(gen, "tap");
		}
	}
}
