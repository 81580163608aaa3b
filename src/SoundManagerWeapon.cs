using UnityEngine;

public class SoundManagerWeapon : MonoBehaviour {
	public AudioClip weaponShot;
    bool sound;

	// Use this for initialization
	void Awake () {
        sound = GameObject.Find("SoundManager").GetComponent<SoundManagerScene>().sound;
        if (sound)
        {
            GetComponent<AudioSource>().PlayOneShot(weaponShot);
        }
    
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
