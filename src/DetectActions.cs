/*
 * Sits on the character. MakeItSleep holds the room's actions back and, after sleepDelay, lays the
 * character in its sleeping pose with the Sleep clip, the sleep particles and the snoring. The
 * awake pose is where the lights coming on put it back.
 */
using UnityEngine;

public class DetectActions : MonoBehaviour 
{
	public Vector3 myPosAwakeInBed;
	public Vector3 myRotAwakeInBed;
	public Vector3 myPosSleepingInBed;
	public Vector3 myRotSleepingInBed;
	public float sleepDelay = 1f;

	public void MakeItSleep()
	{
		AnimationHandler._instance.suspendActions = true;
		Invoke("FallAsleep", sleepDelay);
	}

	void FallAsleep()
	{
		transform.position = myPosSleepingInBed;
		transform.localEulerAngles = myRotSleepingInBed;
		GetComponent<Animation>().Play("Sleep");
		AnimationHandler._instance.sleepParticles.gameObject.SetActive(true);
		AnimationHandler._instance.sleepParticles.Play();
		RoomUIManager.instance.SendMessage("SnoreSound");
	}

	public void CancelSleepInvoke()
	{
		CancelInvoke("FallAsleep");
	}
}
