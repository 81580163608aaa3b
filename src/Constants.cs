/*
 * Holds the string names shared by the scripts: animation names and the PlayerPrefs keys for the
 * coin balance, the chosen skin and the skin unlock flags. They are static, so other scripts read
 * them through the class name, as Constants.TEXTURE_MATERIAL.
 */
using UnityEngine;

public class Constants : MonoBehaviour 
{
	public static Constants instance;

	void Start()
	{
	}

	public static string ANIMATION_DRUMS = "AnimationDrums";
	public static string ANIMATION_SYNTHESIZER = "AnimationSynthesizer";
	public static string ANIMATION_VIOLIN = "AnimationViolin";
	public static string ANIMATION_GUITAR = "AnimationGuitar";
	public static string ANIMATION_TRUMPET = "AnimationTrumpet";
	public static string ANIMATION_WHISTLE = "AnimationWhistle";
	public static string ANIMATION_HARP = "AnimationHarp";
	public static string ANIMATION_SAXOPHONE = "AnimationSaxophone";
	public static string ANIMATION_PIANO = "AnimationPiano";
	public static string ANIMATION_XYLOPHONE = "AnimationXylophone";
	public static string ANIMATION_MIXER = "AnimationMixer";
	public static string ANIMATION_BALAPHONE = "AnimationBalaphone";
	public static string ANIMATION_SING = "AnimationSing";
	public static string ANIMATION_FLUTE = "AnimationFlute";

	/// <summary>
	/// Other scripts write the literal "MyCoins" rather than this field, so a rename must change
	/// them too.
	/// </summary>
	public static string MY_COINS = "MyCoins";
	/// <summary>
	/// Holds the chosen skin as an integer index.
	/// </summary>
	public static string TEXTURE_MATERIAL = "TextureMaterial";
	/// <summary>
	/// Only the presence of this key is checked, and it marks the white skin as bought.
	/// </summary>
	public static string TEXTURE_1 = "Texture_1";
	public static string TEXTURE_2 = "Texture_2";
}
