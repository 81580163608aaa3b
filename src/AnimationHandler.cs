/*
 * Plays the character's animations for the room buttons. It sits beside RoomUIManager, so the two
 * share the room's AudioSource. An instrument plays its clip, named by its Constants key, once that
 * key is saved; until then its button asks to buy it through RoomUIManager's popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimationHandler : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake, so the last handler to wake is the one DetectActions reaches for
	/// suspendActions and sleepParticles.
	/// </summary>
	public static AnimationHandler _instance;

	public GameObject myCharacter;
	public DetectActions myCharacterDetectActions;
	public AudioSource audioPlayingSource;
	public ParticleSystem sleepParticles;
	public GameObject blinkingStars;
	/// <summary>
	/// Set true by DetectActions.MakeItSleep. PlayInstrument returns at once while it holds; Dance
	/// and Fart do not check it.
	/// </summary>
	public bool suspendActions;

	void Awake()
	{
		_instance = this;
	}

	/// <summary>
	/// Sets the clip's playback speed, then crossfades to it over fadeLength seconds; a name the
	/// Animation lacks gives a null state, and the speed assignment throws.
	/// </summary>
	public void PlayAnim(string animName, float speed, float fadeLength)
	{
		Animation anim = myCharacter.GetComponent<Animation>();
		anim[animName].speed = speed;
		anim.CrossFade(animName, fadeLength);
	}

	public void RevertToIdle()
	{
		myCharacter.GetComponent<Animation>().Play("Idle");
	}

	public void Dance()
	{
		PlayAnim("Dance", 1f, 0.2f);
	}

	public void Fart()
	{
		PlayAnim("Fart", 1f, 0.2f);
	}

	/// <summary>
	/// Each wrapper passes the Constants key, the name shown in the popup and RoomUIManager's cost;
	/// Sing shows "Singing", so its popup reads "buy the Singing for ... coins".
	/// </summary>
	public void PlayDrums() { PlayInstrument(Constants.ANIMATION_DRUMS, "Drums", RoomUIManager.instance.animationDrumsCost); }
	public void PlaySynthesizer() { PlayInstrument(Constants.ANIMATION_SYNTHESIZER, "Synthesizer", RoomUIManager.instance.animationSynthesizerCost); }
	public void PlayViolin() { PlayInstrument(Constants.ANIMATION_VIOLIN, "Violin", RoomUIManager.instance.animationViolinCost); }
	public void PlayGuitar() { PlayInstrument(Constants.ANIMATION_GUITAR, "Guitar", RoomUIManager.instance.animationGuitarCost); }
	public void PlayTrumpet() { PlayInstrument(Constants.ANIMATION_TRUMPET, "Trumpet", RoomUIManager.instance.animationTrumpetCost); }
	public void PlayWhistle() { PlayInstrument(Constants.ANIMATION_WHISTLE, "Whistle", RoomUIManager.instance.animationWhistleCost); }
	public void PlayHarp() { PlayInstrument(Constants.ANIMATION_HARP, "Harp", RoomUIManager.instance.animationHarpCost); }
	public void PlayPiano() { PlayInstrument(Constants.ANIMATION_PIANO, "Piano", RoomUIManager.instance.animationPianoCost); }
	public void PlaySaxophone() { PlayInstrument(Constants.ANIMATION_SAXOPHONE, "Saxophone", RoomUIManager.instance.animationSaxophoneCost); }
	public void PlayXylophone() { PlayInstrument(Constants.ANIMATION_XYLOPHONE, "Xylophone", RoomUIManager.instance.animationXylophoneCost); }
	public void PlayMixer() { PlayInstrument(Constants.ANIMATION_MIXER, "Mixer", RoomUIManager.instance.animationMixerCost); }
	public void PlayBalaphone() { PlayInstrument(Constants.ANIMATION_BALAPHONE, "Balaphone", RoomUIManager.instance.animationBalaphoneCost); }
	public void PlayFlute() { PlayInstrument(Constants.ANIMATION_FLUTE, "Flute", RoomUIManager.instance.animationFluteCost); }
	public void Sing() { PlayInstrument(Constants.ANIMATION_SING, "Singing", RoomUIManager.instance.animationSingCost); }

	/// <summary>
	/// Does nothing while a popup or the coins panel is open or actions are suspended. A saved key
	/// of any value counts as owned and plays the clip of that same name.
	/// </summary>
	void PlayInstrument(string key, string instrumentName, int cost)
	{
		if(suspendActions || PopupPanel.isPopupPanelActive || CoinsPanel.isCoinsPanelActive)
			return;
		if(PlayerPrefs.HasKey(key))
		{
			PlayAnim(key, 1f, 0.2f);
		}
		else
		{
			RoomUIManager.instance.showPopup("Do you want to buy the " + instrumentName + " for " + cost + " coins?", true);
			// The key is kept in roomClicked once the popup opens; the popup's Yes then calls
			// RoomUIManager.BuyRoom.
			RoomUIManager.instance.roomClicked = key;
		}
	}

	public void turnOnBlinkingStars()
	{
		blinkingStars.SetActive(true);
	}

	public void turnOffBlinkingStars()
	{
		blinkingStars.SetActive(false);
	}

	public void findRefForAnimationButtonsInBathroom()
	{
		// Only the bath room has the soap button. The names searched for must match
		// Rooms.BathRoom, and each call adds one more listener.
		if(Application.loadedLevelName != Scenes.BATH_ROOM)
			return;
		GameObject btnSoap = GameObject.Find("RoomSpecificCanvas").transform.Find("Button - Soap").gameObject;
		btnSoap.GetComponent<Button>().onClick.AddListener(()=>{ ShowSoap(); });
	}

	void ShowSoap()
	{
		// Enables each renderer in CharacterSoap._instance.mySoap, the three Soap children of the
		// Character prefab.
		foreach(SpriteRenderer soap in CharacterSoap._instance.mySoap)
		{
			soap.enabled = true;
		}
	}
}
