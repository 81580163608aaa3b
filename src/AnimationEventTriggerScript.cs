/*
 * Public handlers that set Animator flags and triggers, start or stop a SpriteAnimator, and grant
 * a bonus of five coins. Each reads the needed component from its own GameObject on every call,
 * and the coin and button handlers reach the scene through the RoomUIManager and SleepEnergy
 * singletons.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimationEventTriggerScript : MonoBehaviour
{
	public GameObject glow;

	public void jumpingAnimationEnded ()
	{
		GetComponent<Animator> ().SetBool ("isJumping", false);
	}
	public void jumpingAnimationStarted ()
	{
		GetComponent<Animator> ().SetBool ("isJumping", true);
	}

	public void flyInAnimationEnded ()
	{
		GetComponent<Animator> ().SetBool ("isFlying", false);
	}

	public void ringingAnimationEnded ()
	{
		GetComponent<Animator> ().SetBool ("isRinging", false);
	}

	public void wavingAnimationEnded ()
	{
		GetComponent<Animator> ().SetBool ("isWave", false);
	}

	public void SpriteAnimatorEntrance ()
	{
		if (glow != null) {
			glow.SetActive (false);
		}
		// The clip plays only when the stored "Sound" value is exactly 1; an unset key reads as 0,
		// so sound stays off.
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			GetComponent<AudioSource> ().loop = false;
			GetComponent<AudioSource> ().Play ();
		}
		GetComponent<SpriteAnimator> ().Play (0);
	}

	public void SpriteAnimatorExit ()
	{
		GetComponent<SpriteAnimator> ().Play (1);
	}

	public void SpriteAnimatorStopAnimations ()
	{
		GetComponent<SpriteAnimator> ().Stop ();
	}
	public void SpriteAnimatorPlayAnimation (int i)
	{
		GetComponent<SpriteAnimator> ().Play (i);
	}

	public void BonusCoinEnded ()
	{
		gameObject.SetActive (false);
		RoomUIManager.instance.LightOnOff ();
	}
	public void Object3EndindAnimation ()
	{
		GetComponent<Animator> ().SetTrigger ("Interact");
	}
	public void BonusCoin ()
	{
		
		SleepEnergy.instance.bonusText.SetActive (true);
		GetComponent<Animator> ().SetTrigger ("AddBonusCoins");
		// A missing "MyCoins" key reads as 0, so the first bonus stores 5.
		int current = PlayerPrefs.GetInt ("MyCoins");
		current += 5;
		PlayerPrefs.SetInt ("MyCoins", current);
		// The new total is written to disk before the coin display is refreshed.
		PlayerPrefs.Save ();
		RoomUIManager.instance.RefreshCoins ();
	}
	public void ActivateBonusCollectButton ()
	{
		SleepEnergy.instance.button_CollectCoins.interactable = true;
	}
	public void DeactivateBonusCollectButton ()
	{
		SleepEnergy.instance.button_CollectCoins.interactable = false;
	}
}
