/*
 * Toggles the Sound2 preference between 1 and 0 and shows the matching sprite on the button named
 * Button_Sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundControl : MonoBehaviour
{
	public Sprite spriteSoundOn;
	public Sprite spriteSoundOff;
	public GameObject soundButton;

	private void Awake ()
	{
		// Found by name, replacing any inspector value.
		soundButton = GameObject.Find ("Button_Sound");
		
		// A missing key defaults to on; poolScript also checks Sound2 == 1 before playing its tap
		// sound.
		if (!PlayerPrefs.HasKey ("Sound2")) {
			PlayerPrefs.SetInt ("Sound2", 1);
		}
			
		if (PlayerPrefs.GetInt ("Sound2") == 1) {
			soundButton.GetComponent<Image> ().overrideSprite = spriteSoundOn;
		} else {
			soundButton.GetComponent<Image> ().overrideSprite = spriteSoundOff;
		}
	}

	public void OnButton_Sound ()
	{
		if (PlayerPrefs.GetInt ("Sound2") == 1) {
			PlayerPrefs.SetInt ("Sound2", 0);
		} else {
			PlayerPrefs.SetInt ("Sound2", 1);
		}

		if (PlayerPrefs.GetInt ("Sound2") == 1) {
			soundButton.GetComponent<Image> ().overrideSprite = spriteSoundOn;
		} else {
			soundButton.GetComponent<Image> ().overrideSprite = spriteSoundOff;
		}
	}
}
