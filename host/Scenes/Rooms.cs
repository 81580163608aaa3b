// The pet's rooms (main, bath, bed, gym, playground) and the prefabs that RoomUIManager loads: Character,
// EpicBasicButtonCanvas, PopupCanvas.
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
	/// <summary>
	/// Register hands Prefabs to EngineLoop.Build and registers five rooms, each built by Room with
	/// an extra step that adds what only that room has.
	/// </summary>
	public class Rooms : IArea
	{
		/// <summary>
		/// Fourteen names; each becomes an Animation clip "Animation" + name and a locked button
		/// "Button - Animation " + name, so Drums gives AnimationDrums and Button - Animation
		/// Drums.
		/// </summary>
		public static readonly string[] Instruments = { "Drums", "Synthesizer", "Violin", "Guitar", "Trumpet", "Whistle", "Harp", "Piano", "Saxophone", "Xylophone", "Mixer", "Balaphone", "Flute", "Sing" };

		public void Register()
		{
			EngineLoop.Build(Prefabs);
			// Main and gym rooms pass an extra that does nothing; bath and playground ignore the
			// manager; only BedRoom uses it to reach the manager's components.
			Scene(Scenes.MAIN_ROOM, () => Room(manager => { }));
			Scene(Scenes.BATH_ROOM, () => Room(manager => BathRoom()));
			Scene(Scenes.BED_ROOM, () => Room(BedRoom));
			Scene(Scenes.GYM_ROOM, () => Room(manager => { }));
			Scene(Scenes.PLAYGROUND_ROOM, () => Room(manager => PlayGround()));
		}

		static void Prefabs()
		{
			GameObject character = Obj("Character");
			Audio(character);
			string[] clips = { "Idle", "Dance", "Fart", "Hit", "Sleep" };
			Animation animation = Animation(character, clips);
			foreach (string instrument in Instruments) animation.AddClip("Animation" + instrument);
			DetectActions actions = character.AddComponent<DetectActions>();
			// Awake in bed the character stands at (0, -1, 0) turned 180 about y; FallAsleep moves
			// it to (0.5, -1.5, 0), half a unit right of and below that spot, and rolls it 90
			// about z.
			actions.myPosAwakeInBed = new Vector3(0, -1, 0);
			actions.myRotAwakeInBed = new Vector3(0, 180, 0);
			actions.myPosSleepingInBed = new Vector3(0.5f, -1.5f, 0);
			actions.myRotSleepingInBed = new Vector3(0, 180, 90);
			character.AddComponent<ColliderDetection>();
			// The soap that the bath room's button shows on the character, hidden until then.
			CharacterSoap soap = character.AddComponent<CharacterSoap>();
			// Three hidden children Soap1 to Soap3 with sprites soap1 to soap3;
			// AnimationHandler.ShowSoap enables every renderer in mySoap.
			for (int i = 1; i <= 3; i++)
			{
				SpriteRenderer bubble = Add<SpriteRenderer>("Soap" + i, character);
				bubble.sprite = Sprite("soap" + i);
				bubble.enabled = false;
				soap.mySoap.Add(bubble);
			}
			// What the character's animation events drive: its Animator flags and its sprite animations.
			character.AddComponent<Animator>();
			character.AddComponent<SpriteRenderer>();
			SpriteAnimator sprites = character.AddComponent<SpriteAnimator>();
			// Index 0 is the entrance and 1 the exit for SpriteAnimator.Play. At the default 12
			// frames a second and with no loop, n frames end after n/12 s, for example 4 frames in
			// about 0.33 s, and the last frame stays shown.
			sprites.animations = new[]
			{
				new SpriteAnimator.SpriteAnimation { frames = Sprites("entrance", 4) },
				new SpriteAnimator.SpriteAnimation { frames = Sprites("exit", 4) },
			};
			character.AddComponent<AnimationEventTriggerScript>();
			SkinnedMeshRenderer skin = character.AddComponent<SkinnedMeshRenderer>();
			skin.materials = new[] { new Material(), new Material(), new Material(), new Material(), new Material(), new Material() };
			CharacterMaterialSet set = character.AddComponent<CharacterMaterialSet>();
			set.yellowBody = Texture("yellowBody"); set.yellowHead = Texture("yellowHead"); set.yellowHair = Texture("yellowHair"); set.yellowTail = Texture("yellowTail");
			set.whiteBody = Texture("whiteBody"); set.whiteHead = Texture("whiteHead"); set.whiteHair = Texture("whiteHair"); set.whiteTail = Texture("whiteTail");
			Prefab(character, "Character");

			GameObject canvas = Canvas("EpicBasicButtonCanvas");
			GameObject rooms = Obj("RoomButtons", canvas);
			// Main, bath and bed room buttons go through Button; gym and playground, the rooms
			// that are bought, go through Locked.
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

			GameObject popupCanvas = Canvas("PopupCanvas");
			GameObject panel = Obj("PopupPanel", popupCanvas);
			PopupPanel popup = panel.AddComponent<PopupPanel>();
			popup.labelText = Text("Label", panel);
			popup.okGroup = Inactive(Obj("OkGroup", panel));
			// Both answer groups start inactive. OK, Yes and No all end in PopupPanel.Close, which
			// destroys the popup's root object.
			Button("OK", popup.okGroup, popup.OK);
			popup.okCancelGroup = Inactive(Obj("OkCancelGroup", panel));
			Button("Yes", popup.okCancelGroup, popup.Yes);
			Button("No", popup.okCancelGroup, popup.No);
			Prefab(popupCanvas, "PopupCanvas");
		}

		// Every room has every instrument: each DoIHave* (and DoISing) is ticked.
		public static void HaveAll(RoomUIManager ui)
		{
			// GetFields with no flags lists public fields; every one whose name starts with "DoI"
			// is set to true, so each such field must be a bool or SetValue throws.
			foreach (System.Reflection.FieldInfo f in typeof(RoomUIManager).GetFields())
				if (f.Name.StartsWith("DoI")) f.SetValue(ui, true);
		}

		// A room: its camera, the manager object (RoomUIManager, AnimationHandler and their AudioSource),
		// the screen fader and the cross-promotion button; extra adds what only that room has.
		public static void Room(System.Action<GameObject> extra)
		{
			// This camera's AudioSource is the one BedRoom later gives the bedroom ambience
			// through Camera.main.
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
			// Runs after RoomUIManager is added and before extra, so every room starts with all
			// its DoI fields true.
			HaveAll(ui);
			GameObject fader = Obj("ScreenFader");
			fader.AddComponent<Image>();
			fader.AddComponent<ScreenFader>();
			Button("CrossPromoButton", null);
			// Runs last, so extra finds RoomUIManager and AnimationHandler already on the manager
			// and ui's light sprites already set.
			extra(manager);
		}

		// The bath room: its soap button, under RoomSpecificCanvas.
		static void BathRoom()
		{
			GameObject canvas = Canvas("RoomSpecificCanvas");
			// AnimationHandler finds this button by the exact names "RoomSpecificCanvas" and
			// "Button - Soap"; renaming either breaks its soap listener.
			Button("Button - Soap", canvas);
		}

		// The bed room: the bed's sprites, its clock, the light with its button, the stars and sleep particles that
		// AnimationHandler turns on, the snoring on the manager's AudioSource, and the sleep charger with its bonus coin.
		static void BedRoom(GameObject manager)
		{
			RoomUIManager ui = manager.GetComponent<RoomUIManager>();
			AnimationHandler handler = manager.GetComponent<AnimationHandler>();
			Camera.main.GetComponent<AudioSource>().clip = Clip("bedroomAmbience");
			ui.roomLight = Obj("Room Light");
			ui.roomLight.AddComponent<Light>().intensity = 0.5f;

			GameObject background = Canvas("BackgroundCanvas");
			Add<RawImage>("Background", background);
			Image("BedTop", Obj("Bed", background));
			Image("Clock", background);
			GameObject bottom = Canvas("BedBottomCanvas");
			Image("BedBottom", bottom);
			GameObject canvas = Canvas("RoomSpecificCanvas");
			// Starts on spriteLightOff, which Room set on ui before calling this extra.
			Button("Button - LightToggleButton", canvas).GetComponent<Image>().sprite = ui.spriteLightOff;

			// Stars and sleep particles start inactive; AnimationHandler's turnOnBlinkingStars and
			// DetectActions.FallAsleep switch them on.
			GameObject stars = Inactive(Obj("BlinkingStars"));
			for (int i = 1; i <= 3; i++)
			{
				GameObject star = Obj("Star" + i, stars);
				star.AddComponent<SpriteRenderer>().sprite = Sprite("star");
				Animation(star, "Blink1", "Blink2", "Blink3", "Blink4");
				star.AddComponent<BlinkingStarsScript>();
			}
			handler.blinkingStars = stars;
			handler.sleepParticles = Inactive(Obj("SleepParticles")).AddComponent<ParticleSystem>();

			SleepEnergy energy = Add<SleepEnergy>("SleepEnergy", canvas);
			GameObject coin = Inactive(Obj("BonusCoin", energy.gameObject));
			coin.AddComponent<Image>().sprite = Sprite("BonusCoin");
			coin.AddComponent<Animator>();
			AnimationEventTriggerScript events = coin.AddComponent<AnimationEventTriggerScript>();
			energy.bonusCoin = coin;
			// The collect button calls BonusCoin on the coin's own AnimationEventTriggerScript and
			// starts not interactable; the "+5" text starts hidden.
			energy.button_CollectCoins = Button("Button - CollectCoins", coin, events.BonusCoin);
			energy.button_CollectCoins.interactable = false;
			energy.bonusText = Inactive(Text("BonusText", coin, "+5").gameObject);
		}

		// The playground: the egg that can hit the character, and the two things that play when tapped.
		static void PlayGround()
		{
			Obj("Egg");
			// Object3 and Thing1 each get BoxColliderButtons and a child with an Animator named
			// after them: Object3Animation and Thing1Animation.
			foreach (string name in new[] { "Object3", "Thing1" })
			{
				GameObject thing = Obj(name);
				thing.AddComponent<BoxColliderButtons>();
				Obj(name + "Animation", thing).AddComponent<Animator>();
			}
		}
	}
}
