// Mini game 1, the shooter, on Orthello: the player, the camera with the game's handler, health and score, the
// enemy, enemy weapon and health pack prefabs, the bullet prototype, the sounds, the menus and the backgrounds.
using UnityEditor.Events;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
	public class MiniGame1 : IArea
	{
		public void Register()
		{
			// Registers one scene, named MiniGame1, the same name listed in Menus.MiniGames.
			Scene("MiniGame1", Shooter);
		}

		static void Shooter()
		{
			// Made first, so that it turns before the handler aims the bullet in the same frame.
			GameObject player = Obj("Player");
			player.tag = "Player";
			player.AddComponent<SpriteRenderer>().sprite = Sprite("Player");
			// The controller is present but disabled.
			player.AddComponent<CharacterController>().enabled = false;

			// Orthello's pixel camera: one unit a pixel.
			GameObject camera = MainCamera(0, 0, Screen.height / 2f).gameObject;
			GameHandler handler = camera.AddComponent<GameHandler>();
			// The handler and the health bar are built disabled, so they get no updates until
			// something enables them.
			handler.enabled = false;
			HealthBar health = camera.AddComponent<HealthBar>();
			health.enabled = false;
			health.full = new Texture2D(128, 128) { name = "full" };
			health.half = new Texture2D(128, 128) { name = "half" };
			Score score = camera.AddComponent<Score>();

			// The weapon prefab is made before the enemies because each enemy prefab holds a
			// reference to it.
			GameObject weapon = Obj("EnemyWeapon");
			weapon.AddComponent<OTSprite>();
			weapon.AddComponent<EnemyWeapon>();
			Audio(weapon);
			weapon.AddComponent<SoundManagerWeapon>().weaponShot = Clip("enemyShot");
			Prefab(weapon);
			// Hits needed to kill: one for Cockroach, two for Beetle, three for Spider.
			handler.Cockroach = EnemyPrefab("Cockroach", 1, weapon);
			handler.Beetle = EnemyPrefab("Beetle", 2, weapon);
			handler.Spider = EnemyPrefab("Spider", 3, weapon);

			GameObject pack = Obj("HealthPack");
			pack.AddComponent<OTSprite>();
			pack.AddComponent<HealthPack>();
			score.healthpack = Prefab(pack);

			// The bullet is an inactive object in the scene, not a prefab; the handler holds its
			// OTSprite.
			GameObject bullet = Inactive(Obj("bullet"));
			bullet.tag = "Bullet";
			handler.bullet = bullet.AddComponent<OTSprite>();
			bullet.AddComponent<Bullet>();
			handler.Character = player.GetComponent<SpriteRenderer>();

			Audio(Obj("gameplayback"), "gameplay").Play();
			GameObject soundManager = Obj("SoundManager");
			Audio(soundManager);
			SoundManagerScene sounds = soundManager.AddComponent<SoundManagerScene>();
			sounds.emenyDie = Clip("enemyDie");
			sounds.emenyGetHit = Clip("enemyHit");
			sounds.weaponShot = Clip("weaponShot");
			sounds.characterWeapon = Clip("characterWeapon");
			sounds.healthGain = Clip("healthGain");
			sounds.whenHealthPackAppears = Clip("healthPackAppears");
			sounds.spriteSoundOn = Sprite("SoundOn");
			sounds.spriteSoundOff = Sprite("SoundOff");

			Background("Background").AddComponent<OTSpriteScale>();
			Background("MenuBackground").AddComponent<Scale>();

			// MainMenu sits on its own root object outside the canvas, and the buttons reach its
			// private handlers through SendMessage.
			GameObject canvas = Canvas("Canvas");
			GameObject menuObject = Obj("MainMenu");
			MainMenu menu = menuObject.AddComponent<MainMenu>();
			GameObject startPanel = Obj("StartPanel", canvas);
			GameObject gamePanel = Obj("GamePanel", canvas);
			// Only the start and game panels begin active; the menu's PauseBtn field is given the
			// whole game panel.
			GameObject pausePanel = Inactive(Obj("PausePanel", canvas));
			GameObject highScorePanel = Inactive(Obj("HighScorePanel", canvas));
			menu.StartPanel = startPanel;
			menu.HighScorePanel = highScorePanel;
			menu.PauseBtn = gamePanel;
			health.GameOverScreen = highScorePanel;

			// Persistent listeners run in the order they were added: GameStart first, then the
			// start panel hides.
			Button start = Button("StartBtn", startPanel, menu.GameStart);
			On(start, () => startPanel.SetActive(false));
			// OnHighScoreClick gets true as its argument, then the high score panel shows and the
			// start panel hides.
			Button highScores = Button("HighScoreBtn", startPanel, () => menuObject.SendMessage("OnHighScoreClick", true));
			On(highScores, () => highScorePanel.SetActive(true));
			On(highScores, () => startPanel.SetActive(false));
			sounds.soundButtonMainPanel = Button("SoundBtn", startPanel, sounds.MuteSound);

			Button pause = Button("PauseBtn", gamePanel, Send(menuObject, "OnPauseClick"));
			On(pause, () => pausePanel.SetActive(true));
			// The pause button starts inactive, and the health bar holds it.
			health.PauseBtn = Inactive(pause.gameObject);
			// The game and high score panels each hold a text named Score, and the start and pause
			// panels each hold a SoundBtn, so commands must name them by path, such as
			// GamePanel/Score.
			score.ScoreObject = Text("Score", gamePanel).gameObject;

			Button play = Button("PlayBtn", pausePanel, Send(menuObject, "OnPlayAgainClick"));
			On(play, () => pausePanel.SetActive(false));
			sounds.soundButtonPausePanel = Button("SoundBtn", pausePanel, sounds.MuteSound);

			score.ScoreObject2 = Text("Score", highScorePanel).gameObject;
			Button("MenuBtn", highScorePanel, Send(menuObject, "MainMenuOnGameOver"));
		}

		/// <summary>
		/// Every enemy shares the one weapon prefab; the object returned is the prefab itself, kept
		/// out of the scene.
		/// </summary>
		static GameObject EnemyPrefab(string name, int hitToDie, GameObject weapon)
		{
			GameObject go = Obj(name);
			go.tag = "Enemy";
			go.AddComponent<OTAnimatingSprite>();
			Enemy enemy = go.AddComponent<Enemy>();
			enemy.hitToDie = hitToDie;
			enemy.weapon = weapon;
			return Prefab(go);
		}

		static GameObject Background(string name)
		{
			GameObject go = Obj(name);
			go.AddComponent<SpriteRenderer>().sprite = Sprite(name);
			return go;
		}

		// The inspector's GameObject.SendMessage(string) listener: MainMenu's handlers are private.
		static UnityAction Send(GameObject go, string method) { return () => go.SendMessage(method); }

		/// <summary>
		/// Appends after any listener that Button already added.
		/// </summary>
		static void On(Button button, UnityAction call) { UnityEventTools.AddPersistentListener(button.onClick, call); }
	}
}
