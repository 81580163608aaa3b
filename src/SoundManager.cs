/*
 * Thin wrapper over the object's AudioSource: sets its volume, plays a clip from sfx by index as a
 * one-shot, or stops playback.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundManager : MonoBehaviour {
	public AudioClip[] sfx;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setVolume(float value){
		GetComponent<AudioSource>().volume = value;
	}

	public void playSFX(int id){
		GetComponent<AudioSource> ().PlayOneShot (sfx[id]);
	}

	public void stopSFX(){
		GetComponent<AudioSource> ().Stop ();
	}
}
