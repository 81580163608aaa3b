// Mini game 4, the jumper: GUIManager's panels, the game manager with its settings, sources and pooled
// prefabs (tile, item, enemy), the player with the camera following it, the floor and the EntryCounter.
using UnityEditor.Events;
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
	/// <summary>
	/// Register ties Scenes.MINI_GAME_4 to Jumper, which builds every object of the jumper and
	/// links the game manager, player, camera and GUI to each other.
	/// </summary>
	public class MiniGame4 : IArea
	{
		/// <summary>
		/// The floor and the tile prefab go on this layer. Player's Linecast masks with 1 &lt;&lt;
		/// 8, which is 256, so only colliders on this layer can be landed on.
		/// </summary>
		public const int TilesLayer = 8;

		public void Register()
		{
			Scene(Scenes.MINI_GAME_4, Jumper);
		}

		static GameSettings.TileSettings Tiles(float weight, float min, float max)
		{
			return new GameSettings.TileSettings { probabilityWeight = weight, minimumHeightBetweenTiles = min, maximumHeightBetweenTiles = max };
		}

		static void Jumper()
		{
			// Gives the name "Tiles", which Player looks up with NameToLayer, the same number that
			// the floor and tiles are put on below.
			LayerMask.Layers["Tiles"] = TilesLayer;
			Obj("EntryCounter").AddComponent<EntryCounterScript>();
			Camera camera = MainCamera(0, 5.39f, 6f);

			MiniGame4GameManager game = Add<MiniGame4GameManager>("GameManager");
			game.ScreenDistance = 2.3f;
			// Powerup passes this to wearSpringBoots, which stops any running boots coroutine
			// first, so boots last 5 seconds from the latest pickup.
			game.springBootsTime = 5f;
			// The six tile weights add up to 23, of which normal tiles have 10; spring tiles get
			// the widest gap, 2 to 3.5.
			game.Advanced = new GameSettings
			{
				itemAppearProbability = 0.2f,
				enemyProbability = 0.1f,
				normalTiles = Tiles(10, 0.8f, 1.8f),
				brokenTiles = Tiles(3, 0.3f, 1f),
				oneTimeOnlyTiles = Tiles(3, 0.8f, 1.8f),
				springTiles = Tiles(2, 2f, 3.5f),
				movingTilesHorizontal = Tiles(3, 0.8f, 1.8f),
				movingTilesVertical = Tiles(2, 1.2f, 1.8f),
			};
			game.MusicManager = Audio(Obj("MusicManager"), "music");
			game.MusicManager.loop = true;
			game.MusicManager.Play();
			game.SFXManager = Audio(Obj("SFXManager"));
			// Order matters: Player.bounce plays index 0 on a jump, 1 on a spring bounce and 2 on
			// a break.
			game.SFXManager.gameObject.AddComponent<SoundManager>().sfx = new[] { Clip("jump"), Clip("spring"), Clip("break") };

			// The floor gets no Tile, so Player.bounce takes force 1 from it: a plain jump of 13
			// upward, or 13 × 1.4 = 18.2 with spring boots.
			game.floor = Obj("Floor", null, 0, -0.6f);
			game.floor.layer = TilesLayer;
			game.floor.AddComponent<BoxCollider2D>().size = new Vector2(7f, 0.4f);

			GameObject tile = Obj("Tile");
			tile.layer = TilesLayer;
			tile.AddComponent<BoxCollider2D>().size = new Vector2(1.2f, 0.3f);
			tile.AddComponent<Tile>();
			game.defaultTile = Pooled(tile);
			GameObject item = Obj("Item");
			item.AddComponent<SpriteRenderer>();
			// Powerup and MiniGame4Enemy pick mySprites[int.Parse(tag)], so any tag a clone gets
			// must be a number inside its array; Pooled starts them at "0".
			item.AddComponent<Powerup>().mySprites = Sprites("springBoots", 2);
			game.defaultItem = Pooled(item);
			GameObject enemy = Obj("Enemy");
			enemy.AddComponent<SpriteRenderer>();
			enemy.AddComponent<MiniGame4Enemy>().mySprites = Sprites("enemy", 3);
			game.defaultEnemy = Pooled(enemy);

			// Built inactive; groundCheck is made at 0, -0.6 under the body, which sets how far
			// down Player's Linecast looks for a tile.
			GameObject body = Inactive(Obj("Player"));
			Player player = body.AddComponent<Player>();
			player.Game = game;
			player.groundCheck = Obj("groundCheck", body, 0, -0.6f).transform;
			game.player = player;
			camera.gameObject.AddComponent<PlayerCamera>().target = body.transform;

			GameObject canvas = Canvas("Canvas");
			GUIManager gui = canvas.AddComponent<GUIManager>();
			gui.Game = game;
			game.myGUI = gui;

			gui.MainScreenPanel = Obj("MainScreenPanel", canvas);
			Button("Play", gui.MainScreenPanel, gui.OnButton_Play);
			Button("HighScore", gui.MainScreenPanel, gui.OnButton_HighScore);
			Button("Instructions", gui.MainScreenPanel, gui.OnButton_Instructions);
			Button("Exit", gui.MainScreenPanel, gui.OnButton_Exit);
			gui.toggleSoundBtn = Obj("Sound", gui.MainScreenPanel).AddComponent<Toggle>();
			gui.toggleSoundBtn.isOn = true;
			// The listener ignores the toggle's new value and calls OnButton_Sound on each change.
			UnityEventTools.AddPersistentListener(gui.toggleSoundBtn.onValueChanged, on => gui.OnButton_Sound());

			// Every panel but MainScreenPanel is built inactive.
			gui.InstructionsPanel = Inactive(Obj("InstructionsPanel", canvas));
			Button("Back", gui.InstructionsPanel, gui.hideInstructionsPanel);
			gui.HighScorePanel = Inactive(Obj("HighScorePanel", canvas));
			gui.highScoreValue = Text("HighScoreValue", gui.HighScorePanel);
			Button("Back", gui.HighScorePanel, gui.hideHighScorePanel);

			gui.IngameScreenPanel = Inactive(Obj("IngameScreenPanel", canvas));
			game.IngameScoreValue = Text("ScoreValue", gui.IngameScreenPanel);
			Button("Pause", gui.IngameScreenPanel, gui.OnButton_InGamePause);
			gui.PauseScreenPanel = Inactive(Obj("PauseScreenPanel", canvas));
			Button("Resume", gui.PauseScreenPanel, gui.OnButton_InGameResume);
			Button("Exit", gui.PauseScreenPanel, gui.OnButton_InGameExit);

			gui.EndScreenPanel = Inactive(Obj("EndScreenPanel", canvas));
			// The end screen's HighScoreValue is a separate Text from the high score panel's one,
			// and it goes to the game manager, not the GUI.
			game.EndgameHighScoreValue = Text("HighScoreValue", gui.EndScreenPanel);
			game.EndgameCurrentScoreValue = Text("CurrentScoreValue", gui.EndScreenPanel);
			Button("Restart", gui.EndScreenPanel, gui.OnButton_Restart);
			Button("Home", gui.EndScreenPanel, gui.OnButton_Home);
		}

		// A prefab field: tagged "0", the first kind, as the pool's clones wake before the manager tags them.
		static GameObject Pooled(GameObject go)
		{
			go.tag = "0";
			return Prefab(go);
		}
	}
}
