/*
 * Builds and runs the shared room navigation UI in each room scene. Start spawns the character and
 * the button canvas from Resources, finds each button by its child path, wires the click
 * listeners, and hides the lock indicators of items already unlocked in PlayerPrefs. Coins and
 * unlocks live only in PlayerPrefs, under "MyCoins" and one key per item, so Start, BuyRoom and
 * RefreshCoins all read the balance from there and copy it into the coin label. Room buttons fade
 * through ScreenFader, while locked rooms open a confirm popup and record their key in roomClicked
 * for BuyRoom. Room loads and Back are ignored while PopupPanel or CoinsPanel reports itself
 * active, and only the bedroom gets a light toggle that sends the character to sleep or wakes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoomUIManager : MonoBehaviour {
	/// <summary>
	/// Character instance created in Start and handed to AnimationHandler; the light toggle reads
	/// it back through AnimationHandler rather than through this field.
	/// </summary>
	private GameObject myCharacter;

	/// <summary>
	/// Key of the item waiting to be bought; BuyRoom matches it against Scenes.GYM_ROOM,
	/// Scenes.PLAYGROUND_ROOM and the Constants.ANIMATION_* keys, and does nothing when it matches
	/// none. loadGym and loadPlayRoom set it for rooms; for instruments a caller must write the
	/// Constants key here before BuyRoom runs.
	/// </summary>
	public string roomClicked;
	/// <summary>
	/// Static, so it survives the scene change; showMiniGames and showCoinsPanel store the current
	/// scene name here just before leaving it.
	/// </summary>
	public static string previousLoadedLevel;
	/// <summary>
	/// Assigned in Start, not Awake, so code in another object's Awake in a newly loaded scene
	/// still sees the value left by the previous scene, or null on the first one.
	/// </summary>
	public static RoomUIManager instance;

	//Object
	public Sprite spriteMainroomAlt;
	/// <summary>
	/// Alternate button sprites; Start puts exactly one of them on the button whose scene is
	/// currently loaded, and the others keep their default sprite.
	/// </summary>
	public Sprite spriteBathroomAlt;
	public Sprite spriteBedroomAlt;
	public Sprite spritePlayroomAlt;
	public Sprite spriteGymAlt;

	/// <summary>
	/// Shown on the bedroom light button by ChangeLightSprites, spriteLightOn while the room is
	/// dark and spriteLightOff while it is lit.
	/// </summary>
	public Sprite spriteLightOn, spriteLightOff;
	/// <summary>
	/// Overwritten by each showPopup call with the newest popup's panel; earlier popups are not
	/// tracked here.
	/// </summary>
	private GameObject popupPanel;
	private GameObject purchasePanel;
	private GameObject freeCoins;
	private GameObject purchaseCoins;
	private GameObject panelMiniGames;
	/// <summary>
	/// The canvas instantiated in Start; every button, lock indicator and the coin label below are
	/// found as its children, so they belong to this scene's instance only.
	/// </summary>
	private GameObject navButtonsCanvas;

	//Rooms Button
	private GameObject btnMainroom;
	private GameObject btnBathroom;
	private GameObject btnBedroom;
	private GameObject btnPlayroom;
	private GameObject btnGym;
	private GameObject btnBack;
	private GameObject btnCoins;
	private GameObject btnMiniGames;

	//Animation Buttons
	private GameObject btnAnimationOne;
	/// <summary>
	/// Instrument button fields stay null unless the matching DoIHave flag is set, because Start
	/// looks them up only under that flag, and every later use in Start is guarded by the same
	/// flag.
	/// </summary>
	private GameObject btnAnimationTwo;
	private GameObject btnAnimationDrums;
	private GameObject btnAnimationViolin;
	private GameObject btnAnimationSynthesizer;
	private GameObject btnAnimationGuitar;
	private GameObject btnAnimationTrumpet;
	private GameObject btnAnimationWhistle;
	private GameObject btnAnimationHarp;
	private GameObject btnAnimationPiano;
	private GameObject btnAnimationSaxophone;
	private GameObject btnAnimationXylophone;
	private GameObject btnAnimationMixer;
	private GameObject btnAnimationBalaphone;
	private GameObject btnAnimationFlute;
	private GameObject btnAnimationSing;

	//Locks
	private GameObject playGroundLock;
	/// <summary>
	/// Lock indicator children of the gym, playground and instrument buttons; hiding one changes
	/// only the UI, while the unlock itself is a PlayerPrefs key.
	/// </summary>
	private GameObject gymLock;
	private GameObject animationDrumsLock;
	private GameObject animationSynthesizerLock;
	private GameObject animationViolinLock;
	private GameObject animationGuitarLock;
	private GameObject animationTrumpetLock;
	private GameObject animationWhistleLock;
	private GameObject animationHarpLock;
	private GameObject animationPianoLock;
	private GameObject animationSaxophoneLock;
	private GameObject animationXylophoneLock;
	private GameObject animationMixerLock;
	private GameObject animationBalaphoneLock;
	private GameObject animationFluteLock;
	private GameObject animationSingLock;

	//Money
	private GameObject moneyText;

	// Instruments
	[Header("What Instruments does Character have")]
	public bool DoIHaveDrums;
	public bool DoIHaveDrumSticks;
	/// <summary>
	/// These Inspector-set flags decide in Start which instrument buttons are looked up, wired and
	/// given a lock reference; a button whose flag is off gets no listener from this script.
	/// </summary>
	public bool DoIHaveSynthesizer;
	public bool DoIHaveViolin;
	public bool DoIHaveGuitar;
	public bool DoIHaveTrumpet;
	public bool DoIHaveWhistle;
	public bool DoIHaveHarp;
	public bool DoIHavePiano;
	public bool DoIHaveSaxophone;
	public bool DoIHaveXylophone;
	public bool DoIHaveXylophoneSticks;
	public bool DoIHaveMixer;
	public bool DoIHaveBalaphone;
	public bool DoIHaveBalaphoneSticks;
	public bool DoIHaveFlute;
	public bool DoISing;

	/// <summary>
	/// Found by name in the loaded scene; its ScreenFader component supplies the fade coroutine
	/// that every room load starts.
	/// </summary>
	private GameObject screenFader;
	/// <summary>
	/// Hidden in Start after its click listener is attached; the Button is then passed to
	/// AdvertisementsManager, and this script never shows it again.
	/// </summary>
	private GameObject crossPromoButton;
	private GameObject btnLightOnOff;
	/// <summary>
	/// Bedroom-only references, assigned only when Start runs in Scenes.BED_ROOM; LightOnOff and
	/// ChangeLightSprites use them, so those two methods work only in that scene.
	/// </summary>
	private GameObject bedBack;
	private GameObject bedFront;
	private GameObject bedBackground;
	private GameObject bedClock;
	/// <summary>
	/// Assigned in the Inspector; its Light intensity is the only record of the bedroom's on or off
	/// state, and exactly 0 counts as off.
	/// </summary>
	public GameObject roomLight;

	/// <summary>
	/// Prices in coins, hidden from the Inspector. For example, with 1200 saved coins, buying the
	/// gym at 1000 leaves 200, and an instrument at 300 is refused when only 250 are saved.
	/// </summary>
	[HideInInspector]
	public int gymCost=1000;
	[HideInInspector]
	public int playgroundCost=1000;
	[HideInInspector]
	public int animationDrumsCost=300;
	[HideInInspector]
	public int animationViolinCost=300;
	[HideInInspector]
	public int animationSynthesizerCost=300;
	[HideInInspector]
	public int animationGuitarCost=300;
	[HideInInspector]
	public int animationTrumpetCost=300;
	[HideInInspector]
	public int animationHarpCost=300;
	[HideInInspector]
	public int animationWhistleCost=300;
	[HideInInspector]
	public int animationPianoCost=300;
	[HideInInspector]
	public int animationSaxophoneCost=300;
	[HideInInspector]
	public int animationXylophoneCost=300;
	[HideInInspector]
	public int animationMixerCost=300;
	[HideInInspector]
	public int animationBalaphoneCost=300;
	[HideInInspector]
	public int animationFluteCost=300;
	/// <summary>
	/// Singing is priced at 200, below the 300 of each other instrument.
	/// </summary>
	[HideInInspector]
	public int animationSingCost=200;

	void Awake()
	{
		
	}


	// Use this for initialization
	void Start () {
		instance = this;

		// Forces portrait orientation and disables screen dimming while the app runs.
		Screen.orientation = ScreenOrientation.Portrait;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Resources.Load returns null if no asset named Character exists, and Instantiate then
		// throws; the same holds for the canvas prefab below.
		myCharacter = (GameObject)Instantiate(Resources.Load ("Character"));
		// Registered on AnimationHandler before any button is wired, since every animation
		// listener and the light toggle reach the character only through AnimationHandler.
		AnimationHandler._instance.myCharacter = myCharacter;

		AnimationHandler._instance.myCharacterDetectActions = myCharacter.GetComponent<DetectActions> ();

		ExtraInteractions.stopSoundRecordingDueToFlush = false;

		// A new canvas is instantiated on every scene start, so all the button references found
		// below are rebuilt each time Start runs.
		navButtonsCanvas = (GameObject)Instantiate(Resources.Load("EpicBasicButtonCanvas"));

		// Requires an object named "Main Camera"; the canvas renders against that camera.
		navButtonsCanvas.GetComponent<Canvas>().worldCamera = GameObject.Find("Main Camera").gameObject.GetComponent<Camera>();

		// GameObject.Find returns only active objects, so ScreenFader and CrossPromoButton must be
		// active when the scene loads, or the chained .gameObject throws on null.
		screenFader = GameObject.Find("ScreenFader").gameObject;
		crossPromoButton = GameObject.Find("CrossPromoButton").gameObject;

		// The listener is added before the button is hidden, so it is ready whenever
		// AdvertisementsManager shows the button.
		crossPromoButton.GetComponent<Button>().onClick.AddListener(() => { AdvertisementsManager.instance.OnButton_ShowCrossPromotionAd(); });
		crossPromoButton.SetActive(false);

		AdvertisementsManager.instance.SetCrossPromoButton(crossPromoButton.GetComponent<Button>());

		AnimationHandler._instance.findRefForAnimationButtonsInBathroom();
		//#########################  ROOMS BOTTOM MENU  #########################//
		AnimationHandler._instance.audioPlayingSource = myCharacter.GetComponent<AudioSource>();
		// Each button is found by its exact child path under the canvas; renaming a child in the
		// prefab makes Find return null and Start throws at that line.
		btnMainroom = navButtonsCanvas.transform.Find("RoomButtons").gameObject.transform.Find("Button - Main").gameObject;
		btnMainroom.GetComponent<Button>().onClick.AddListener(()=>{ loadMainRoom();});

		btnBathroom = navButtonsCanvas.transform.Find("RoomButtons").gameObject.transform.Find("Button - Bathroom").gameObject;
		btnBathroom.GetComponent<Button>().onClick.AddListener(()=>{ loadBathRoom();});

		btnBedroom = navButtonsCanvas.transform.Find("RoomButtons").gameObject.transform.Find("Button - Bedroom").gameObject;
		btnBedroom.GetComponent<Button>().onClick.AddListener(()=>{ loadBedRoom();});

		btnGym = navButtonsCanvas.transform.Find("RoomButtons").gameObject.transform.Find("Button - Gym").gameObject;
		// Gym and playground buttons are always looked up and wired; whether a tap loads the room
		// or offers a purchase is decided in loadGym and loadPlayRoom.
		gymLock = btnGym.transform.Find("Lock Indicator").gameObject;
		btnGym.GetComponent<Button>().onClick.AddListener(()=>{ loadGym();});

		btnPlayroom = navButtonsCanvas.transform.Find("RoomButtons").gameObject.transform.Find("Button - Playground").gameObject;
		playGroundLock = btnPlayroom.transform.Find("Lock Indicator").gameObject;
		btnPlayroom.GetComponent<Button>().onClick.AddListener(()=>{ loadPlayRoom();});

		btnBack = navButtonsCanvas.transform.Find("BackButton").gameObject.transform.Find("Button - Back").gameObject;
		btnBack.GetComponent<Button>().onClick.AddListener(()=>{ Back();});
		//#########################  ROOMS BOTTOM MENU  #########################//

		//#########################  OTHER OPTIONS SIDEMENU  #########################//
		btnCoins = navButtonsCanvas.transform.Find("OtherButtons").gameObject.transform.Find("Button - Coins").gameObject;
		btnCoins.GetComponent<Button>().onClick.AddListener(()=>{ showCoinsPanel();});

		// The mini-games button and all animation buttons sit under the "Charachter Animations"
		// group, and the path must keep that exact spelling.
		btnMiniGames = navButtonsCanvas.transform.Find("Charachter Animations").gameObject.transform.Find("Button - MiniGames").gameObject;
		btnMiniGames.GetComponent<Button>().onClick.AddListener(()=>{ showMiniGames();});

		btnAnimationOne = navButtonsCanvas.transform.Find("Charachter Animations").gameObject.transform.Find("Button - Animation 1").gameObject;
		btnAnimationOne.GetComponent<Button>().onClick.AddListener(()=>{ AnimationHandler._instance.Dance();});

		btnAnimationTwo = navButtonsCanvas.transform.Find("Charachter Animations").gameObject.transform.Find("Button - Animation 2").gameObject;
		btnAnimationTwo.GetComponent<Button>().onClick.AddListener(()=>{ AnimationHandler._instance.Fart();});

		//Drums
		if(DoIHaveDrums){
			btnAnimationDrums = navButtonsCanvas.transform.Find("Charachter Animations").gameObject.transform.Find("Button - Animation Drums").gameObject;
			animationDrumsLock = btnAnimationDrums.transform.Find("Lock Indicator").gameObject;
			btnAnimationDrums.GetComponent<Button>().onClick.AddListener(()=>{ AnimationHandler._instance.PlayDrums();});
		}

		//Synthesizer
		if(DoIHaveSynthesizer){
			btnAnimationSynthesizer = navButtonsCanvas.transform.Find("Charachter Animations").gameObject.transform.Find("Button - Animation Synthesizer").gameObject;
			animationSynthesizerLock = btnAnimationSynthesizer.transform.Find("Lock Indicator").gameObject;
			btnAnimationSynthesizer.GetComponent<Button>().onClick.AddListener(()=>{ AnimationHandler._instance.PlaySynthesizer();});
		}
		//Violin
		if(DoIHaveViolin){
			btnAnimationViolin = navButtonsCanvas.transform.Find("Charachter Animations").gameObject.transform.Find("Button - Animation Violin").gameObject;
			animationViolinLock = btnAnimationViolin.transform.Find("Lock Indicator").gameObject;
			btnAnimationViolin.GetComponent<Button>().onClick.AddListener(()=>{ AnimationHandler._instance.PlayViolin();});
		}

		//Guitar
		if(DoIHaveGuitar){
			btnAnimationGuitar = navButtonsCanvas.transform.Find("Charachter Animations").gameObject.transform.Find("Button - Animation Guitar").gameObject;
			animationGuitarLock = btnAnimationGuitar.transform.Find("Lock Indicator").gameObject;
			btnAnimationGuitar.GetComponent<Button>().onClick.AddListener(()=>{ AnimationHandler._instance.PlayGuitar();});
		}

		//Trumpet
		if(DoIHaveTrumpet){
			btnAnimationTrumpet = navButtonsCanvas.transform.Find("Charachter Animations").gameObject.transform.Find("Button - Animation Trumpet").gameObject;
			animationTrumpetLock = btnAnimationTrumpet.transform.Find("Lock Indicator").gameObject;
			btnAnimationTrumpet.GetComponent<Button>().onClick.AddListener(()=>{ AnimationHandler._instance.PlayTrumpet();});
		}

		//Whistle
		if(DoIHaveWhistle){
			btnAnimationWhistle = navButtonsCanvas.transform.Find("Charachter Animations").gameObject.transform.Find("Button - Animation Whistle").gameObject;
			animationWhistleLock = btnAnimationWhistle.transform.Find("Lock Indicator").gameObject;
			btnAnimationWhistle.GetComponent<Button>().onClick.AddListener(()=>{ AnimationHandler._instance.PlayWhistle();});
		}

		//Harp
		if(DoIHaveHarp){
			btnAnimationHarp = navButtonsCanvas.transform.Find("Charachter Animations").gameObject.transform.Find("Button - Animation Harp").gameObject;
			animationHarpLock = btnAnimationHarp.transform.Find("Lock Indicator").gameObject;
			btnAnimationHarp.GetComponent<Button>().onClick.AddListener(()=>{ AnimationHandler._instance.PlayHarp();});
		}

		//Piano
		if(DoIHavePiano){
			btnAnimationPiano = navButtonsCanvas.transform.Find("Charachter Animations").gameObject.transform.Find("Button - Animation Piano").gameObject;
			animationPianoLock = btnAnimationPiano.transform.Find("Lock Indicator").gameObject;
			btnAnimationPiano.GetComponent<Button>().onClick.AddListener(()=>{ AnimationHandler._instance.PlayPiano();});
		}

		//Saxophone
		if(DoIHaveSaxophone){
			btnAnimationSaxophone = navButtonsCanvas.transform.Find("Charachter Animations").gameObject.transform.Find("Button - Animation Saxophone").gameObject;
			animationSaxophoneLock = btnAnimationSaxophone.transform.Find("Lock Indicator").gameObject;
			btnAnimationSaxophone.GetComponent<Button>().onClick.AddListener(()=>{ AnimationHandler._instance.PlaySaxophone();});
		}

		//Xylophone
		if(DoIHaveXylophone){
			btnAnimationXylophone = navButtonsCanvas.transform.Find("Charachter Animations").gameObject.transform.Find("Button - Animation Xylophone").gameObject;
			animationXylophoneLock = btnAnimationXylophone.transform.Find("Lock Indicator").gameObject;
			btnAnimationXylophone.GetComponent<Button>().onClick.AddListener(()=>{ AnimationHandler._instance.PlayXylophone();});
		}

		//Mixer
		if(DoIHaveMixer){
			btnAnimationMixer = navButtonsCanvas.transform.Find("Charachter Animations").gameObject.transform.Find("Button - Animation Mixer").gameObject;
			animationMixerLock = btnAnimationMixer.transform.Find("Lock Indicator").gameObject;
			btnAnimationMixer.GetComponent<Button>().onClick.AddListener(()=>{ AnimationHandler._instance.PlayMixer();});
		}

		//Flute
		if(DoIHaveFlute){
			btnAnimationFlute = navButtonsCanvas.transform.Find("Charachter Animations").gameObject.transform.Find("Button - Animation Flute").gameObject;
			animationFluteLock = btnAnimationFlute.transform.Find("Lock Indicator").gameObject;
			btnAnimationFlute.GetComponent<Button>().onClick.AddListener(()=>{ AnimationHandler._instance.PlayFlute();});
		}

		//Balaphone
		if(DoIHaveBalaphone){
			btnAnimationBalaphone = navButtonsCanvas.transform.Find("Charachter Animations").gameObject.transform.Find("Button - Animation Balaphone").gameObject;
			animationBalaphoneLock = btnAnimationBalaphone.transform.Find("Lock Indicator").gameObject;
			btnAnimationBalaphone.GetComponent<Button>().onClick.AddListener(()=>{ AnimationHandler._instance.PlayBalaphone();});
		}

		//Singing
		if(DoISing){
			btnAnimationSing = navButtonsCanvas.transform.Find("Charachter Animations").gameObject.transform.Find("Button - Animation Sing").gameObject;
			animationSingLock = btnAnimationSing.transform.Find("Lock Indicator").gameObject;
			btnAnimationSing.GetComponent<Button>().onClick.AddListener(()=>{ AnimationHandler._instance.Sing();});
		}
		//#########################  OTHER OPTIONS SIDEMENU  #########################//

		moneyText = navButtonsCanvas.transform.Find("Money").gameObject.transform.Find("CoinsNumber").gameObject;

		//#########################  UNLOCK CHECKS  #########################//
		// RELEVANT TO ROOMS //

		if(PlayerPrefs.HasKey(Scenes.GYM_ROOM)){
			// The lock is hidden when a key named by Scenes.GYM_ROOM exists at all; its stored
			// value is never read, so any value counts as unlocked.
			gymLock.SetActive(false);
		}
		if(PlayerPrefs.HasKey(Scenes.PLAYGROUND_ROOM)){
			playGroundLock.SetActive(false);
		}

		// RELEVANT TO ANIMATION BUTTONS //

		if(DoIHaveDrums && PlayerPrefs.HasKey(Constants.ANIMATION_DRUMS)){
			// Each instrument check tests its flag first; the && stops before the lock field,
			// which is null when the flag is off, is touched.
			animationDrumsLock.SetActive(false);
		}
		if(DoIHaveSynthesizer && PlayerPrefs.HasKey(Constants.ANIMATION_SYNTHESIZER)){
			animationSynthesizerLock.SetActive(false);
		}
		if(DoIHaveViolin && PlayerPrefs.HasKey(Constants.ANIMATION_VIOLIN)){
			animationViolinLock.SetActive(false);
		}
		if(DoIHaveGuitar && PlayerPrefs.HasKey(Constants.ANIMATION_GUITAR)){
			animationGuitarLock.SetActive(false);
		}
		if(DoIHaveTrumpet && PlayerPrefs.HasKey(Constants.ANIMATION_TRUMPET)){
			animationTrumpetLock.SetActive(false);
		}
		if(DoIHaveWhistle && PlayerPrefs.HasKey(Constants.ANIMATION_WHISTLE)){
			animationWhistleLock.SetActive(false);
		}
		if(DoIHaveHarp && PlayerPrefs.HasKey(Constants.ANIMATION_HARP)){
			animationHarpLock.SetActive(false);
		}
		if(DoIHavePiano && PlayerPrefs.HasKey(Constants.ANIMATION_PIANO)){
			animationPianoLock.SetActive(false);
		}
		if(DoIHaveSaxophone && PlayerPrefs.HasKey(Constants.ANIMATION_SAXOPHONE)){
			animationSaxophoneLock.SetActive(false);
		}
		if(DoIHaveXylophone && PlayerPrefs.HasKey(Constants.ANIMATION_XYLOPHONE)){
			animationXylophoneLock.SetActive(false);
		}
		if(DoIHaveMixer && PlayerPrefs.HasKey(Constants.ANIMATION_MIXER)){
			animationMixerLock.SetActive(false);
		}
		if(DoIHaveBalaphone && PlayerPrefs.HasKey(Constants.ANIMATION_BALAPHONE)){
			animationBalaphoneLock.SetActive(false);
		}
		if(DoISing && PlayerPrefs.HasKey(Constants.ANIMATION_SING)){
			animationSingLock.SetActive(false);
		}
		if(DoIHaveFlute && PlayerPrefs.HasKey(Constants.ANIMATION_FLUTE)){
			animationFluteLock.SetActive(false);
		}

		//#########################  UNLOCK CHECKS  #########################//

		if(PlayerPrefs.HasKey("MyCoins")){
			// When the key is missing the label falls back to "0", which matches what GetInt would
			// return for it.
			moneyText.GetComponent<Text>().text = (string.Empty+PlayerPrefs.GetInt("MyCoins"));
		}
		else{
			moneyText.GetComponent<Text>().text = "0";
		}

		//Swap the Button for the current room to the alt sprite
		//#########################  BATH ROOM SELECTION LOGIC  #########################//
		if(Application.loadedLevelName == Scenes.BATH_ROOM){
			// Only one scene branch runs; a scene that matches none of them keeps every default
			// sprite and gets no room-specific setup.
			btnBathroom.GetComponent<Image>().sprite = spriteBathroomAlt;
		}
		//#########################  BED ROOM SELECTION LOGIC  #########################//
		else if(Application.loadedLevelName == Scenes.BED_ROOM){
			// In the bedroom every animation button is hidden; the per-flag guards skip buttons
			// that were never looked up.
			btnAnimationOne.gameObject.SetActive(false);
			btnAnimationTwo.gameObject.SetActive(false);
			if(DoIHaveDrums){
				btnAnimationDrums.gameObject.SetActive(false);
			}
			if(DoIHaveViolin){
				btnAnimationViolin.gameObject.SetActive(false);
			}
			if(DoIHaveSynthesizer){
				btnAnimationSynthesizer.gameObject.SetActive(false);
			}
			if(DoIHaveGuitar){
				btnAnimationGuitar.gameObject.SetActive(false);
			}
			if(DoIHaveTrumpet){
				btnAnimationTrumpet.gameObject.SetActive(false);
			}
			if(DoIHaveWhistle){
				btnAnimationWhistle.gameObject.SetActive(false);
			}
			if(DoIHaveHarp){
				btnAnimationHarp.gameObject.SetActive(false);
			}
			if(DoIHavePiano){
				btnAnimationPiano.gameObject.SetActive(false);
			}
			if(DoIHaveSaxophone){
				btnAnimationSaxophone.gameObject.SetActive(false);
			}
			if(DoIHaveXylophone){
				btnAnimationXylophone.gameObject.SetActive(false);
			}
			if(DoIHaveMixer){
				btnAnimationMixer.gameObject.SetActive(false);
			}
			if(DoIHaveBalaphone){
				btnAnimationBalaphone.gameObject.SetActive(false);
			}
			if(DoIHaveFlute){
				btnAnimationFlute.gameObject.SetActive(false);
			}
			if(DoISing){
				btnAnimationSing.gameObject.SetActive(false);
			}

			// These objects must exist and be active in the bedroom scene, since GameObject.Find
			// returns null otherwise and the chained calls would then throw.
			bedBackground = GameObject.Find("BackgroundCanvas").transform.Find("Background").gameObject;
			bedBack = GameObject.Find("BackgroundCanvas").transform.Find("Bed").transform.Find("BedTop").gameObject;
			bedClock = GameObject.Find("Clock").gameObject;
			bedFront = GameObject.Find("BedBottomCanvas").transform.Find("BedBottom").gameObject;
			btnLightOnOff = GameObject.Find("RoomSpecificCanvas").transform.Find("Button - LightToggleButton").gameObject;
			// The light toggle listener is added only in this branch, so no other room wires
			// LightOnOff.
			btnLightOnOff.GetComponent<Button>().onClick.AddListener(()=> LightOnOff());

			// A Sound value of 1 means on; any other value, including a missing key read as 0,
			// leaves the camera's audio silent.
			if(PlayerPrefs.GetInt("Sound") == 1){
				Camera.main.GetComponent<AudioSource>().Play();
			}
			btnBedroom.GetComponent<Image>().sprite = spriteBedroomAlt;
		}
		//#########################  MAIN ROOM SELECTION LOGIC  #########################//
		else if(Application.loadedLevelName == Scenes.MAIN_ROOM){
			btnMainroom.GetComponent<Image>().sprite = spriteMainroomAlt;
		}
		//#########################  PLAYGROUND SELECTION LOGIC  #########################//
		else if(Application.loadedLevelName == Scenes.PLAYGROUND_ROOM){
			btnPlayroom.GetComponent<Image>().sprite = spritePlayroomAlt;
		}
		//#########################  GYM SELECTION LOGIC  #########################//
		else if(Application.loadedLevelName == Scenes.GYM_ROOM){
			btnGym.GetComponent<Image>().sprite = spriteGymAlt;
		}

	}

	void Update(){
		// Escape, which is the Android back key, returns to MainScene unless a popup or coins
		// panel is open; Back repeats the same check, so direct calls are blocked too.
		if(Input.GetKeyDown(KeyCode.Escape) && !PopupPanel.isPopupPanelActive && !CoinsPanel.isCoinsPanelActive){
			Back();
		}
	}

	/// <summary>
	/// Toggles the bedroom light. Only an intensity of exactly 0 counts as off, so any other start
	/// value, such as 1 from the Inspector, is treated as on and the first tap turns it off. It
	/// always ends with ChangeLightSprites, so the tint follows the new intensity.
	/// </summary>
	public void LightOnOff(){
		
		if(roomLight.GetComponent<Light>().intensity == 0)
		{
			// TURN LIGHTS ON - WAKE THE CHARACTER - STOP THE STARS!

			roomLight.GetComponent<Light>().intensity = 0.5f;
			AnimationHandler._instance.turnOffBlinkingStars();

			// The character is returned to its awake pose in bed only if the Sleep clip is
			// playing; otherwise it stays where it is.
			if(AnimationHandler._instance.myCharacter.GetComponent<Animation>().IsPlaying("Sleep")){
				
				AnimationHandler._instance.myCharacter.GetComponent<Animation>().Play("Idle");
				// The awake position and rotation come from values stored on the character's
				// DetectActions component.
				AnimationHandler._instance.myCharacter.transform.position = AnimationHandler._instance.myCharacter.GetComponent<DetectActions>().myPosAwakeInBed;
				AnimationHandler._instance.myCharacter.transform.localEulerAngles = AnimationHandler._instance.myCharacter.GetComponent<DetectActions>().myRotAwakeInBed;
				AnimationHandler._instance.sleepParticles.Stop();
				AnimationHandler._instance.sleepParticles.gameObject.SetActive(false);
				// Stops the AudioSource on the AnimationHandler object, not the character's own
				// source.
				AnimationHandler._instance.GetComponent<AudioSource>().Stop();
			}


			// Energy charging and the pending sleep invoke are cancelled whether or not the
			// character was asleep.
			SleepEnergy.instance.DeactivateEnergyCharger();

			AnimationHandler._instance.myCharacter.GetComponent<DetectActions>().CancelSleepInvoke();

		}
		else{

			// TURN LIGHTS OFF - MAKE THE CHARACTER SLEEP - ENABLE THE BLINKING STARS
			roomLight.GetComponent<Light>().intensity = 0;
			// Intensity is set to exactly 0 here, so the next tap takes the turn-on branch.
			AnimationHandler._instance.myCharacter.GetComponent<DetectActions>().MakeItSleep();

			AnimationHandler._instance.turnOnBlinkingStars();

			SleepEnergy.instance.ActivateEnergyCharger();
		}

		ChangeLightSprites();
	}

	/// <summary>
	/// Uses a 0.2 threshold, not the exact-zero test in LightOnOff. Intensity 0 tints the
	/// background, bed top and bed bottom grey at 0.4392157 per channel, while 0.5 restores white.
	/// The clock found in Start is not tinted. overrideSprite is used, and it takes precedence over
	/// the Image's own sprite.
	/// </summary>
	public void ChangeLightSprites(){
		if(roomLight.GetComponent<Light>().intensity < 0.2f){
			bedBackground.GetComponent<RawImage>().color = new Color(0.4392157f,0.4392157f,0.4392157f,1);
			bedBack.GetComponent<Image>().color = new Color(0.4392157f,0.4392157f,0.4392157f,1);
			bedFront.GetComponent<Image>().color = new Color(0.4392157f,0.4392157f,0.4392157f,1);
			btnLightOnOff.GetComponent<Image>().overrideSprite = spriteLightOn;
		}
		else{
			bedBackground.GetComponent<RawImage>().color = new Color(1,1,1,1);
			bedBack.GetComponent<Image>().color = new Color(1,1,1,1);
			bedFront.GetComponent<Image>().color = new Color(1,1,1,1);
			btnLightOnOff.GetComponent<Image>().overrideSprite = spriteLightOff;
		}
	}

	/// <summary>
	/// Records the current scene both in the static field and in PlayerPrefs under
	/// Scenes.PREVIOUS_LOADED_LEVEL, sets isAdsTime on AdvertisementsManager, and loads the
	/// mini-games scene. Unlike the room loaders, it does not check whether a popup or coins panel
	/// is open.
	/// </summary>
	public void showMiniGames(){
		previousLoadedLevel = Application.loadedLevelName;
		AdvertisementsManager.instance.isAdsTime = true;
		Application.LoadLevel(Scenes.MINI_GAMES_SCENE);
		PlayerPrefs.SetString(Scenes.PREVIOUS_LOADED_LEVEL, previousLoadedLevel);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Unlike showMiniGames, it stores the previous scene only in the static field, not in
	/// PlayerPrefs, so the value is lost when the app restarts.
	/// </summary>
	public void showCoinsPanel(){
		previousLoadedLevel = Application.loadedLevelName;
		Application.LoadLevel(Scenes.FREE_COINS_SCENE);	
	}

	/// <summary>
	/// Instantiates a new PopupCanvas on every call and finds its PopupPanel child. okCancelTrue
	/// activates the two-button group, which the purchase offers use, and false activates the
	/// single OK group, which the purchase results use. Neither group is deactivated here, so only
	/// the one activated should start active in the prefab.
	/// </summary>
	public void showPopup(string myText, bool okCancelTrue){
		popupPanel = ((GameObject)Instantiate(Resources.Load("PopupCanvas"))).transform.Find("PopupPanel").gameObject;
		PopupPanel myPopup = popupPanel.GetComponent<PopupPanel>();

		if(okCancelTrue){
			myPopup.okCancelGroup.SetActive(true);
		}else{
			myPopup.okGroup.SetActive(true);
		}

		myPopup.labelText.text = myText;
	}

	/// <summary>
	/// Completes the purchase named by roomClicked. Each branch follows the same steps: compare the
	/// saved coins to the price; on success subtract the price, write the unlock key as 1, show a
	/// result popup, hide the lock and refresh the label; otherwise show a not-enough-coins popup
	/// and change nothing. A missing "MyCoins" key reads as 0, so nothing can be bought until coins
	/// are saved. roomClicked is not cleared afterwards.
	/// </summary>
	public void BuyRoom(){

		if(this.roomClicked==Scenes.GYM_ROOM){
			// A balance equal to the price is enough, because of >=: 1000 coins buy the gym and
			// leave 0.
			if(PlayerPrefs.GetInt("MyCoins")>=gymCost){
				PlayerPrefs.SetInt("MyCoins",PlayerPrefs.GetInt("MyCoins") - gymCost);
				// The room unlocks are written under the literal keys "Gym" and "PlayGround",
				// while Start and loadGym/loadPlayRoom test the keys from Scenes; those must hold
				// the same text for a bought room to open.
				PlayerPrefs.SetInt("Gym",1);
				showPopup("Room Purchased Successfully..!",false);
				gymLock.SetActive(false);

				if(PlayerPrefs.HasKey("MyCoins")){
					moneyText.GetComponent<Text>().text = (string.Empty+PlayerPrefs.GetInt("MyCoins"));
				}
				else{
					moneyText.GetComponent<Text>().text = "0";
				}
			}
			else{
				showPopup("You do not have enough coins to buy the room!",false);
			}
		}

		else if(this.roomClicked==Scenes.PLAYGROUND_ROOM){
			if(PlayerPrefs.GetInt("MyCoins")>=playgroundCost){
				PlayerPrefs.SetInt("MyCoins",PlayerPrefs.GetInt("MyCoins") - playgroundCost);
				PlayerPrefs.SetInt("PlayGround",1);
				showPopup("Room Purchased Successfully..!",false);
				playGroundLock.SetActive(false);
				if(PlayerPrefs.HasKey("MyCoins")){
					moneyText.GetComponent<Text>().text = (string.Empty+PlayerPrefs.GetInt("MyCoins"));
				}
				else{
					moneyText.GetComponent<Text>().text = "0";
				}
			}
			else{
				showPopup("You do not have enough coins to buy the room!",false);
			}

		}

		else if(this.roomClicked==Constants.ANIMATION_DRUMS){
			// The instrument branches differ only in key, price, lock and message, and each writes
			// the same Constants key that Start checks, so a purchase stays unlocked on the next
			// scene load.
			if(PlayerPrefs.GetInt("MyCoins")>=animationDrumsCost){
				Debug.Log(animationDrumsCost);
				PlayerPrefs.SetInt("MyCoins",PlayerPrefs.GetInt("MyCoins")-animationDrumsCost);

				PlayerPrefs.SetInt(Constants.ANIMATION_DRUMS,1);

				showPopup("Drums Purchased Successfully..!",false);
				// This uses the lock field found only under DoIHaveDrums, so the drums purchase
				// needs that flag on in the current scene; the same holds for each instrument
				// branch below.
				animationDrumsLock.SetActive(false);
				if(PlayerPrefs.HasKey("MyCoins")){
					moneyText.GetComponent<Text>().text = (string.Empty+PlayerPrefs.GetInt("MyCoins"));
				}
				else{
					moneyText.GetComponent<Text>().text = "0";
				}
			}
			else{
				showPopup("You do not have enough coins to buy the Drums!",false);
			}
		}

		else if(this.roomClicked==Constants.ANIMATION_SYNTHESIZER){
			if(PlayerPrefs.GetInt("MyCoins")>=animationSynthesizerCost){
				PlayerPrefs.SetInt("MyCoins",PlayerPrefs.GetInt("MyCoins")-animationSynthesizerCost);

				PlayerPrefs.SetInt(Constants.ANIMATION_SYNTHESIZER,1);

				showPopup("Synthesizer Purchased Successfully..!",false);
				animationSynthesizerLock.SetActive(false);
				if(PlayerPrefs.HasKey("MyCoins")){
					moneyText.GetComponent<Text>().text = (string.Empty+PlayerPrefs.GetInt("MyCoins"));
				}
				else{
					moneyText.GetComponent<Text>().text = "0";
				}
			}
			else{
				showPopup("You do not have enough coins to buy the Synthesizer!",false);
			}
		}

		else if(this.roomClicked==Constants.ANIMATION_VIOLIN){
			if(PlayerPrefs.GetInt("MyCoins")>=animationViolinCost){
				PlayerPrefs.SetInt("MyCoins",PlayerPrefs.GetInt("MyCoins")-animationViolinCost);

				PlayerPrefs.SetInt(Constants.ANIMATION_VIOLIN,1);

				showPopup("Violin Purchased Successfully..!",false);
				animationViolinLock.SetActive(false);
				if(PlayerPrefs.HasKey("MyCoins")){
					moneyText.GetComponent<Text>().text = (string.Empty+PlayerPrefs.GetInt("MyCoins"));
				}
				else{
					moneyText.GetComponent<Text>().text = "0";
				}
			}
			else{
				showPopup("You do not have enough coins to buy the Violin!",false);
			}
		}

		else if(this.roomClicked==Constants.ANIMATION_GUITAR){
			if(PlayerPrefs.GetInt("MyCoins")>=animationGuitarCost){
				PlayerPrefs.SetInt("MyCoins",PlayerPrefs.GetInt("MyCoins")-animationGuitarCost);

				PlayerPrefs.SetInt(Constants.ANIMATION_GUITAR,1);

				showPopup("Guitar Purchased Successfully..!",false);
				animationGuitarLock.SetActive(false);
				if(PlayerPrefs.HasKey("MyCoins")){
					moneyText.GetComponent<Text>().text = (string.Empty+PlayerPrefs.GetInt("MyCoins"));
				}
				else{
					moneyText.GetComponent<Text>().text = "0";
				}
			}
			else{
				showPopup("You do not have enough coins to buy the Guitar!",false);
			}
		}

		else if(this.roomClicked==Constants.ANIMATION_TRUMPET){
			if(PlayerPrefs.GetInt("MyCoins")>=animationTrumpetCost){
				PlayerPrefs.SetInt("MyCoins",PlayerPrefs.GetInt("MyCoins")-animationTrumpetCost);

				PlayerPrefs.SetInt(Constants.ANIMATION_TRUMPET,1);

				showPopup("Trumpet Purchased Successfully..!",false);
				animationTrumpetLock.SetActive(false);
				if(PlayerPrefs.HasKey("MyCoins")){
					moneyText.GetComponent<Text>().text = (string.Empty+PlayerPrefs.GetInt("MyCoins"));
				}
				else{
					moneyText.GetComponent<Text>().text = "0";
				}
			}
			else{
				showPopup("You do not have enough coins to buy the Trumpet!",false);
			}
		}

		else if(this.roomClicked==Constants.ANIMATION_WHISTLE){
			if(PlayerPrefs.GetInt("MyCoins")>=animationWhistleCost){
				PlayerPrefs.SetInt("MyCoins",PlayerPrefs.GetInt("MyCoins")-animationWhistleCost);

				PlayerPrefs.SetInt(Constants.ANIMATION_WHISTLE,1);

				showPopup("Whistle Purchased Successfully..!",false);
				animationWhistleLock.SetActive(false);
				if(PlayerPrefs.HasKey("MyCoins")){
					moneyText.GetComponent<Text>().text = (string.Empty+PlayerPrefs.GetInt("MyCoins"));
				}
				else{
					moneyText.GetComponent<Text>().text = "0";
				}
			}
			else{
				showPopup("You do not have enough coins to buy the Whistle!",false);
			}
		}

		else if(this.roomClicked==Constants.ANIMATION_HARP){
			if(PlayerPrefs.GetInt("MyCoins")>=animationHarpCost){
				PlayerPrefs.SetInt("MyCoins",PlayerPrefs.GetInt("MyCoins")-animationHarpCost);

				PlayerPrefs.SetInt(Constants.ANIMATION_HARP,1);

				showPopup("Harp Purchased Successfully..!",false);
				animationHarpLock.SetActive(false);
				if(PlayerPrefs.HasKey("MyCoins")){
					moneyText.GetComponent<Text>().text = (string.Empty+PlayerPrefs.GetInt("MyCoins"));
				}
				else{
					moneyText.GetComponent<Text>().text = "0";
				}
			}
			else{
				showPopup("You do not have enough coins to buy the Harp!",false);
			}
		}

		else if(this.roomClicked==Constants.ANIMATION_SAXOPHONE){
			if(PlayerPrefs.GetInt("MyCoins")>=animationSaxophoneCost){
				PlayerPrefs.SetInt("MyCoins",PlayerPrefs.GetInt("MyCoins")-animationSaxophoneCost);

				PlayerPrefs.SetInt(Constants.ANIMATION_SAXOPHONE,1);

				showPopup("Saxophone Purchased Successfully..!",false);
				animationSaxophoneLock.SetActive(false);
				if(PlayerPrefs.HasKey("MyCoins")){
					moneyText.GetComponent<Text>().text = (string.Empty+PlayerPrefs.GetInt("MyCoins"));
				}
				else{
					moneyText.GetComponent<Text>().text = "0";
				}
			}
			else{
				showPopup("You do not have enough coins to buy the Saxophone!",false);
			}
		}

		else if(this.roomClicked==Constants.ANIMATION_PIANO){
			if(PlayerPrefs.GetInt("MyCoins")>=animationPianoCost){
				PlayerPrefs.SetInt("MyCoins",PlayerPrefs.GetInt("MyCoins")-animationPianoCost);

				PlayerPrefs.SetInt(Constants.ANIMATION_PIANO,1);

				showPopup("Piano Purchased Successfully..!",false);
				animationPianoLock.SetActive(false);
				if(PlayerPrefs.HasKey("MyCoins")){
					moneyText.GetComponent<Text>().text = (string.Empty+PlayerPrefs.GetInt("MyCoins"));
				}
				else{
					moneyText.GetComponent<Text>().text = "0";
				}
			}
			else{
				showPopup("You do not have enough coins to buy the Piano!",false);
			}
		}

		else if(this.roomClicked==Constants.ANIMATION_XYLOPHONE){
			if(PlayerPrefs.GetInt("MyCoins")>=animationXylophoneCost){
				PlayerPrefs.SetInt("MyCoins",PlayerPrefs.GetInt("MyCoins")-animationXylophoneCost);

				PlayerPrefs.SetInt(Constants.ANIMATION_XYLOPHONE,1);

				showPopup("Xylophone Purchased Successfully..!",false);
				animationXylophoneLock.SetActive(false);
				if(PlayerPrefs.HasKey("MyCoins")){
					moneyText.GetComponent<Text>().text = (string.Empty+PlayerPrefs.GetInt("MyCoins"));
				}
				else{
					moneyText.GetComponent<Text>().text = "0";
				}
			}
			else{
				showPopup("You do not have enough coins to buy the Xylophone!",false);
			}
		}

		else if(this.roomClicked==Constants.ANIMATION_MIXER){
			if(PlayerPrefs.GetInt("MyCoins")>=animationMixerCost){
				PlayerPrefs.SetInt("MyCoins",PlayerPrefs.GetInt("MyCoins")-animationMixerCost);

				PlayerPrefs.SetInt(Constants.ANIMATION_MIXER,1);

				showPopup("Mixer Purchased Successfully..!",false);
				animationMixerLock.SetActive(false);
				if(PlayerPrefs.HasKey("MyCoins")){
					moneyText.GetComponent<Text>().text = (string.Empty+PlayerPrefs.GetInt("MyCoins"));
				}
				else{
					moneyText.GetComponent<Text>().text = "0";
				}
			}
			else{
				showPopup("You do not have enough coins to buy the Mixer!",false);
			}
		}

		else if(this.roomClicked==Constants.ANIMATION_BALAPHONE){
			if(PlayerPrefs.GetInt("MyCoins")>=animationBalaphoneCost){
				PlayerPrefs.SetInt("MyCoins",PlayerPrefs.GetInt("MyCoins")-animationBalaphoneCost);

				PlayerPrefs.SetInt(Constants.ANIMATION_BALAPHONE,1);

				showPopup("Balaphone Purchased Successfully..!",false);
				animationBalaphoneLock.SetActive(false);
				if(PlayerPrefs.HasKey("MyCoins")){
					moneyText.GetComponent<Text>().text = (string.Empty+PlayerPrefs.GetInt("MyCoins"));
				}
				else{
					moneyText.GetComponent<Text>().text = "0";
				}
			}
			else{
				showPopup("You do not have enough coins to buy the Balaphone!",false);
			}
		}

		//SING
		else if(this.roomClicked==Constants.ANIMATION_SING){
			// Singing uses its own price of 200, so 250 saved coins are enough here but not for
			// any 300-coin instrument.
			if(PlayerPrefs.GetInt("MyCoins")>=animationSingCost){
				PlayerPrefs.SetInt("MyCoins",PlayerPrefs.GetInt("MyCoins")-animationSingCost);

				PlayerPrefs.SetInt(Constants.ANIMATION_SING,1);

				showPopup("Singing Purchased Successfully..!",false);
				animationSingLock.SetActive(false);
				if(PlayerPrefs.HasKey("MyCoins")){
					moneyText.GetComponent<Text>().text = (string.Empty+PlayerPrefs.GetInt("MyCoins"));
				}
				else{
					moneyText.GetComponent<Text>().text = "0";
				}
			}
			else{
				showPopup("You do not have enough coins to buy the Singing!",false);
			}
		}
		else if(this.roomClicked==Constants.ANIMATION_FLUTE){
			if(PlayerPrefs.GetInt("MyCoins")>=animationFluteCost){
				PlayerPrefs.SetInt("MyCoins",PlayerPrefs.GetInt("MyCoins")-animationFluteCost);

				PlayerPrefs.SetInt(Constants.ANIMATION_FLUTE,1);

				showPopup("Flute Purchased Successfully..!",false);
				animationFluteLock.SetActive(false);
				if(PlayerPrefs.HasKey("MyCoins")){
					moneyText.GetComponent<Text>().text = (string.Empty+PlayerPrefs.GetInt("MyCoins"));
				}
				else{
					moneyText.GetComponent<Text>().text = "0";
				}
			}
			else{
				showPopup("You do not have enough coins to buy the Flute!",false);
			}
		}
	}

	/// <summary>
	/// Each room loader starts the ScreenFader coroutine on this component and clears
	/// AnimationHandler.suspendActions at once, without waiting for the fade. Taps while a popup or
	/// coins panel is open are ignored.
	/// </summary>
	public void loadMainRoom(){
		if(!PopupPanel.isPopupPanelActive && !CoinsPanel.isCoinsPanelActive){
			StartCoroutine(screenFader.GetComponent<ScreenFader>().FadeToNewScene(Scenes.MAIN_ROOM));
			AnimationHandler._instance.suspendActions = false;
		}
	}

	public void loadBathRoom(){
		if(!PopupPanel.isPopupPanelActive && !CoinsPanel.isCoinsPanelActive){
			StartCoroutine(screenFader.GetComponent<ScreenFader>().FadeToNewScene(Scenes.BATH_ROOM));
			AnimationHandler._instance.suspendActions = false;
		}
	}

	public void loadBedRoom(){
		if(!PopupPanel.isPopupPanelActive && !CoinsPanel.isCoinsPanelActive){
			StartCoroutine(screenFader.GetComponent<ScreenFader>().FadeToNewScene(Scenes.BED_ROOM));
			AnimationHandler._instance.suspendActions = false;
		}
	}

	/// <summary>
	/// The gym opens when a key named by Scenes.GYM_ROOM exists. Otherwise a confirm popup shows
	/// the price, for example "Do you want to buy the Gym for 1000 coins?", and the room is stored
	/// in roomClicked for BuyRoom.
	/// </summary>
	public void loadGym(){
		if(!PopupPanel.isPopupPanelActive && !CoinsPanel.isCoinsPanelActive){
			if(PlayerPrefs.HasKey(Scenes.GYM_ROOM)){
				StartCoroutine(screenFader.GetComponent<ScreenFader>().FadeToNewScene(Scenes.GYM_ROOM));
				AnimationHandler._instance.suspendActions = false;
			}
			else{
				showPopup("Do you want to buy the Gym for "+gymCost+" coins?",true);
				roomClicked = Scenes.GYM_ROOM;
			}
		}
	}

	/// <summary>
	/// Same flow as loadGym, using the playground key, price and lock.
	/// </summary>
	public void loadPlayRoom(){
		if(!PopupPanel.isPopupPanelActive && !CoinsPanel.isCoinsPanelActive){
			if(PlayerPrefs.HasKey(Scenes.PLAYGROUND_ROOM)){
				StartCoroutine(screenFader.GetComponent<ScreenFader>().FadeToNewScene(Scenes.PLAYGROUND_ROOM));
				AnimationHandler._instance.suspendActions = false;
			}
			else{
				showPopup("Do you want to buy the Playground room for "+playgroundCost+" coins?",true);
				roomClicked = Scenes.PLAYGROUND_ROOM;
			}
		}
	}

	/// <summary>
	/// When Sound is 1, plays the snoring clip from InGameSoundManager on this object's AudioSource
	/// with looping on, so it keeps playing until that source is stopped.
	/// </summary>
	private void SnoreSound(){
		if(PlayerPrefs.GetInt("Sound") == 1){
			GetComponent<AudioSource>().clip = InGameSoundManager._instance.snoring;
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().Play();
		}
	}

//-------- Bottom Navigation Bar Functions --------

	public void Back(){
		// Loads MainScene by its literal name and skips the ScreenFader used by the room buttons.
		if(!PopupPanel.isPopupPanelActive && !CoinsPanel.isCoinsPanelActive){
			Application.LoadLevel("MainScene");
		}
	}

	/// <summary>
	/// Skips the HasKey check that Start uses; GetInt returns 0 for a missing key, so the label
	/// reads the same as in Start. It is public, so callers can bring the label back in line after
	/// changing "MyCoins".
	/// </summary>
	public void RefreshCoins(){
		moneyText.GetComponent<Text>().text = (string.Empty+PlayerPrefs.GetInt("MyCoins"));
	}
}
