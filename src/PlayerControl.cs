using UnityEngine;
using System.Collections;

public class PlayerControl : MonoBehaviour {

	private Transform groundCheck;
	public static bool grounded;

	//mouse click and touch input
	private bool leftTap;
	private bool rightTap;

	//for drag control
	public static bool jump;
	public static bool slide;

	//slide check
	public bool sliding;

	//jump force
	public float jumpForce = 450f;

	//static variable
	public static float speed = -5;

	//animation
	private Animator anim;

	//sound off
	private bool isSoundMuted;



	// Use this for initialization
	void Start () {

		grounded = true;
		groundCheck = transform.Find ("groundCheck");

		//settings animator component
		anim = GetComponent <Animator> ();

		//mouse touch
		leftTap = false;
		rightTap = false;

		//for drag inputs
		jump = false;
		slide =false;
		sliding = false;

		if( PlayerPrefs.GetInt ("IsSoundMuted") == 1) {

			isSoundMuted = true;

		} else {

			isSoundMuted = false;

		}


	}

	
	// Update is called once per frame
	void Update () {
	
		//ground var insert in the scene laer = ground
		grounded = Physics2D.Linecast(transform.position, groundCheck.position, 1 << LayerMask.NameToLayer("Ground"));

		//check value if player dead
		if (GameScene.playerDead) {

			if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("Dead")) {

				anim.SetTrigger ("Dead");

			}

		}

		Debug.Log ("Grounded = " + grounded);

	}

	//for physics engine
	void FixedUpdate() {

		//for swipe movement
		if( jump && !sliding ) {

			anim.SetTrigger ("Jump");

			if (!isSoundMuted) {

				GameScene.jumpSource.Play ();

			}

			//jump to top
			GetComponent <Rigidbody2D>().AddForce(new Vector2(0, jumpForce));

			//again beck to ground
			jump = false;

		}

		//slide again
		if (slide && !sliding) {

			GameScene.obsUpCollider.enabled = false;

			anim.SetTrigger ("Slide");
			sliding = true;
			StartCoroutine (stopSliding ());

			if (!isSoundMuted) {

				GameScene.slideSource.Play ();

			}

			slide = false;

		}



	}

	//slide
	IEnumerator stopSliding() {

		yield return new WaitForSeconds (1.5f);
		//enable upper colider to touch player

		GameScene.obsUpCollider.enabled = true;
		sliding = false;

	}


}
