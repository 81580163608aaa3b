using UnityEngine;
using System.Collections;

public class Obstacle : MonoBehaviour {

	private bool canMove;
	int obsType;

	//sound off
	private bool isSoundMuted;


	// Use this for initialization
	void Start () {

		canMove = true;

		if (gameObject.name == "obs-down") {

			obsType = 1;

		} else {

			obsType = 2;

		}

		//sound off
		if( PlayerPrefs.GetInt ("IsSoundMuted") == 1) {

			isSoundMuted = true;

		} else {

			isSoundMuted = false;

		}
	}
	
	// Update is called once per frame
	void Update () {

		if (GameScene.canMoveObs && obsType == GameScene.currentObstalce2Move) {

			Vector3 positionChange = new Vector3 (1, 0, 0);
			transform.Translate (positionChange * PlayerControl.speed * Time.deltaTime);
		
		}

		if (transform.position.x < -11) {

			transform.position = new Vector2 (11, transform.position.y);
			stop ();
			StartCoroutine (nextRound ());

		}

	}

	//can play
	public void move () {

		canMove = true;
		Debug.Log ("CanMove= "+ canMove);

	}

	//stop
	public void stop() {

		PlayerControl.speed = 0;

	}

	//delay before move agein
	IEnumerator nextRound() {

		yield return new WaitForSeconds (0.5f);

		int randomNumber = Random.Range (1, 3);

		if (randomNumber <= 1) {

			GameScene.currentObstalce2Move = 1;

		} else {

			GameScene.currentObstalce2Move = 2;

		}

		PlayerControl.speed = -5;

	}

	//collide with player
	void OnCollisionEnter2D (Collision2D c) {

		if (c.gameObject.tag == "Player") {

			if (!isSoundMuted) {

				GameScene.deadSource.Play ();

			}

			//can move
			canMove = false;
			GameScene.canMoveObs = false;
			//player dead
			GameScene.playerDead = true;
			//game over text
			GameScene.overTextValue = "Game Over!";

		}

	}

}
