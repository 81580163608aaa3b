/*
 * Drives the menu screen: it sets landscape and no screen sleep, and prepares a static button
 * sound that other scripts play. Each frame it walks the monster right across the screen, then
 * wraps it back to the left edge.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuScene : MonoBehaviour {

	private float bottomY;
	private float leftX;
	private float topY;
	private float rightX;

	public GameObject monster;

	//best scores
	public Text bestNumber;

	//button sound
	public AudioClip btnClip;
	public static AudioSource btnSource;


	// Use this for initialization
	void Start () {
		


		Screen.orientation = ScreenOrientation.Landscape;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		//camera distance between plane
		var distance = (this.transform.position - Camera.main.transform.position).z;

		// Viewport x values 0 and 1 map to the left and right screen edges at the given depth in
		// front of the camera.
		leftX = Camera.main.ViewportToWorldPoint (new Vector3 (0, 0, distance)).x;
		rightX = Camera.main.ViewportToWorldPoint (new Vector3 (1, 0, distance)).x;
		topY = Camera.main.ViewportToWorldPoint (new Vector3 (0, 1, -distance)).y;
		bottomY = Camera.main.ViewportToWorldPoint (new Vector3 (0, 0, distance)).y;

		btnSource = gameObject.AddComponent<AudioSource> ();
		btnSource.playOnAwake = false;
		btnSource.rolloffMode = AudioRolloffMode.Linear;
		btnSource.clip = btnClip;


	}

	// Update is called once per frame
	void Update () {

		//left to right
		Vector3 positionChange = new Vector3 (1, 0, 0);

		// The monster moves 2.5 world units per second. Once x passes 12 it jumps to -12 at its
		// current height, so the walk loops.
		if (monster.gameObject.transform.position.x <= 12 ) {

			monster.gameObject.transform.Translate (positionChange * 2.5f * Time.deltaTime);

		} else {

			monster.transform.position = new Vector2 (-12, monster.gameObject.transform.position.y);		

		}

	}

	IEnumerator MoveHim() {

		while (monster.gameObject.transform.position.x < 12) {

			yield return new WaitForSeconds (1f);

			//left to right
			monster.transform.position = new Vector2 (-12, monster.gameObject.transform.position.y);

		}

	}

}
