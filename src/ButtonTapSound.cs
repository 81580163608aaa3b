/*
 * Plays the assigned tap clip as a one-shot on this object's AudioSource unless sound is muted.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonTapSound : MonoBehaviour
{
	public AudioClip buttonTapSound;

	public void PlayButtonTapSound ()
	{
		if (PlayerPrefs.GetInt ("IsSoundMuted") != 1) {
			this.gameObject.GetComponent<AudioSource> ().PlayOneShot (buttonTapSound);
		}
	}
}
