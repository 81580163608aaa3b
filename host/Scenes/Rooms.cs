// The pet's rooms and the prefabs that RoomUIManager loads: Character, EpicBasicButtonCanvas, PopupCanvas.
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
	public class Rooms : IArea
	{
		public static readonly string[] Instruments = { "Drums", "Synthesizer", "Violin", "Guitar", "Trumpet", "Whistle", "Harp", "Piano", "Saxophone", "Xylophone", "Mixer", "Balaphone", "Flute", "Sing" };

		public void Register()
		{
			EngineLoop.Build(Prefabs);
			Scene(Scenes.MAIN_ROOM, () => Room(manager => HaveAll(manager.GetComponent<RoomUIManager>())));
		}

		static void Prefabs()
		{
			GameObject character = Obj("Character");
			Audio(character);
			string[] clips = { "Idle", "Dance", "Fart", "Hit", "Sleep" };
			Animation animation = Animation(character, clips);
			foreach (string instrument in Instruments) animation.AddClip("Animation" + instrument);
			character.AddComponent<DetectActions>();
			SkinnedMeshRenderer skin = character.AddComponent<SkinnedMeshRenderer>();
			skin.materials = new[] { new Material(), new Material(), new Material(), new Material(), new Material(), new Material() };
			CharacterMaterialSet set = character.AddComponent<CharacterMaterialSet>();
			set.yellowBody = Texture("yellowBody"); set.yellowHead = Texture("yellowHead"); set.yellowHair = Texture("yellowHair"); set.yellowTail = Texture("yellowTail");
			set.whiteBody = Texture("whiteBody"); set.whiteHead = Texture("whiteHead"); set.whiteHair = Texture("whiteHair"); set.whiteTail = Texture("whiteTail");
			Prefab(character, "Character");

			GameObject canvas = Obj("EpicBasicButtonCanvas");
			canvas.AddComponent<Canvas>();
			GameObject rooms = Obj("RoomButtons", canvas);
			Button("Button - Main", rooms);
			Button("Button - Bathroom", rooms);
			Button("Button - Bedroom", rooms);
			Locked("Button - Gym", rooms);
			Locked("Button - Playground", rooms);
			Button("Button - Back", Obj("BackButton", canvas));
			Button("Button - Coins", Obj("OtherButtons", canvas));
			GameObject animations = Obj("Charachter Animations", canvas);
			Button("Button - MiniGames", animations);
			Button("Button - Animation 1", animations);
			Button("Button - Animation 2", animations);
			foreach (string instrument in Instruments) Locked("Button - Animation " + instrument, animations);
			Text("CoinsNumber", Obj("Money", canvas));
			Prefab(canvas, "EpicBasicButtonCanvas");

			GameObject popupCanvas = Obj("PopupCanvas");
			popupCanvas.AddComponent<Canvas>();
			GameObject panel = Obj("PopupPanel", popupCanvas);
			PopupPanel popup = panel.AddComponent<PopupPanel>();
			popup.labelText = Text("Label", panel);
			popup.okGroup = Inactive(Obj("OkGroup", panel));
			Button("OK", popup.okGroup, popup.OK);
			popup.okCancelGroup = Inactive(Obj("OkCancelGroup", panel));
			Button("Yes", popup.okCancelGroup, popup.Yes);
			Button("No", popup.okCancelGroup, popup.No);
			Prefab(popupCanvas, "PopupCanvas");
		}

		// Every instrument: each DoIHave* (and DoISing) of the room is ticked.
		public static void HaveAll(RoomUIManager ui)
		{
			foreach (System.Reflection.FieldInfo f in typeof(RoomUIManager).GetFields())
				if (f.Name.StartsWith("DoI")) f.SetValue(ui, true);
		}

		// A room: its camera, the manager object (RoomUIManager, AnimationHandler and their AudioSource),
		// the screen fader and the cross-promotion button; extra adds what only that room has.
		public static void Room(System.Action<GameObject> extra)
		{
			Audio(MainCamera().gameObject);
			GameObject manager = Obj("RoomUIManager");
			Audio(manager);
			RoomUIManager ui = manager.AddComponent<RoomUIManager>();
			manager.AddComponent<AnimationHandler>();
			manager.AddComponent<InGameSoundManager>().snoring = Clip("snoring");
			ui.spriteMainroomAlt = Sprite("spriteMainroomAlt");
			ui.spriteBathroomAlt = Sprite("spriteBathroomAlt");
			ui.spriteBedroomAlt = Sprite("spriteBedroomAlt");
			ui.spritePlayroomAlt = Sprite("spritePlayroomAlt");
			ui.spriteGymAlt = Sprite("spriteGymAlt");
			ui.spriteLightOn = Sprite("spriteLightOn");
			ui.spriteLightOff = Sprite("spriteLightOff");
			GameObject fader = Obj("ScreenFader");
			fader.AddComponent<Image>();
			fader.AddComponent<ScreenFader>();
			Button("CrossPromoButton", null);
			extra(manager);
		}
	}
}
