/*
 * Runs the mini game 3 play scene: it shows arithmetic questions with two candidate answers,
 * counts down ten seconds per question and tracks the score. State is shared through static
 * fields: Buttons sets doChangeQuestion or playerDead, other scripts read the flags, and
 * GameOverScene reads the score and message. Update reacts to those flags each frame, and a death
 * triggers the game over scene after a short delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI; 
using UnityEngine.SceneManagement;

public class GameScene : MonoBehaviour
{
	private float bottomY;
	private float leftX;
	private float topY;
	private float rightX;
	private GameObject obsDown;
	private GameObject obsUp;
	public static Obstacle obsUpScript;
	public static Obstacle obsDownScript;
	public static BoxCollider2D obsUpCollider;
	public Text scoreNumber;
	public Text timeNumber;
	public Text num1;
	public Text num2;
	public Text symbol;
	public Text ans1;
	public Text ans2;
	public static int currentAnswer;
	public static int currentScoreNum;
	public static bool doChangeQuestion;
	public static bool playerDead;
	public static int currentObstalce2Move;
	public static bool canMoveObs;
	private bool gameOver;
	private int currentTimerNumber;
	private int totalTime;
	public static string overTextValue = "Game Over!";
	public Camera myCamera;
	public AudioClip deadClip;
	public static AudioSource deadSource;
	public AudioClip jumpClip;
	public static AudioSource jumpSource;
	public AudioClip slideClip;
	public static AudioSource slideSource;
	public AudioClip btnClip;
	public static AudioSource btnSource;
	public AudioClip correctClip;
	public static AudioSource correctSource;
	public AudioClip wrongClip;
	public static AudioSource wrongSource;
	public GameObject GameButtons;
	private bool isSoundMuted;

	/// <summary>
	/// Runs before any Start in the scene, so the obstacle statics and PlayerControl.speed are
	/// ready when other scripts begin.
	/// </summary>
	private void Awake ()
	{
		obsUp = GameObject.Find ("obs-up");
		obsDown = GameObject.Find ("obs-down");
		
		obsUpScript = obsUp.GetComponent<Obstacle> ();
		obsDownScript = obsDown.GetComponent<Obstacle> ();
		
		obsUpCollider = obsUp.GetComponent<BoxCollider2D> ();
		
		// Range's upper bound is exclusive, so num is 1 or 2, picking either obstacle with even
		// odds.
		int num = UnityEngine.Random.Range (1, 3);
		if (num <= 1) {
			currentObstalce2Move = 1;	
		} else {
			currentObstalce2Move = 2;
		}
		canMoveObs = true;
		PlayerControl.speed = -5f;

		if (PlayerPrefs.GetInt ("IsSoundMuted") == 1) {
			isSoundMuted = true;
		} else {
			isSoundMuted = false;
		}
	}
	
	// Use this for initialization
	private void Start ()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		float distance = (transform.position - Camera.main.transform.position).z;
		leftX = Camera.main.ViewportToWorldPoint (new Vector3 (0, 0, distance)).x;
		rightX = Camera.main.ViewportToWorldPoint (new Vector3 (1, 0, distance)).x;
		topY = Camera.main.ViewportToWorldPoint (new Vector3 (0, 1, -distance)).y;
		bottomY = Camera.main.ViewportToWorldPoint (new Vector3 (0, 0, distance)).y;
		
		// Statics survive scene reloads, so each run must reset them here.
		doChangeQuestion = false;
		playerDead = false;
		gameOver = false;
		currentScoreNum = 0;
		totalTime = 10;
		currentTimerNumber = totalTime;
		updateScore ();
		updateTimer ();
		// Started by name so Update's StopCoroutine("startTimer") can stop it.
		StartCoroutine ("startTimer");
		setQuestionAnswers ();
		
		// These sources are static so Buttons can play correctSource and wrongSource.
		btnSource = this.gameObject.AddComponent<AudioSource> ();
		btnSource.playOnAwake = false;
		btnSource.rolloffMode = AudioRolloffMode.Linear;
		btnSource.clip = btnClip;
		
		jumpSource = this.gameObject.AddComponent<AudioSource> ();
		jumpSource.playOnAwake = false;
		jumpSource.rolloffMode = AudioRolloffMode.Linear;
		jumpSource.clip = jumpClip;
		
		slideSource = this.gameObject.AddComponent<AudioSource> ();
		slideSource.playOnAwake = false;
		slideSource.rolloffMode = AudioRolloffMode.Linear;
		slideSource.clip = slideClip;

		deadSource = this.gameObject.AddComponent<AudioSource> ();
		deadSource.playOnAwake = false;
		deadSource.rolloffMode = AudioRolloffMode.Linear;
		deadSource.clip = deadClip;

		correctSource = this.gameObject.AddComponent<AudioSource> ();
		correctSource.playOnAwake = false;
		correctSource.rolloffMode = AudioRolloffMode.Linear;
		correctSource.clip = correctClip;

		wrongSource = this.gameObject.AddComponent<AudioSource> ();
		wrongSource.playOnAwake = false;
		wrongSource.rolloffMode = AudioRolloffMode.Linear;
		wrongSource.clip = wrongClip;
	}
	
	// Update is called once per frame
	private void Update ()
	{
		// A correct answer scores a point, and the timer coroutine is stopped and restarted so the
		// new question gets the full ten seconds.
		if (doChangeQuestion) {
			doChangeQuestion = false;
			currentScoreNum++;
			updateScore ();
			
			StopCoroutine ("startTimer");
			setQuestionAnswers ();
			currentTimerNumber = totalTime;
			updateTimer ();
			StartCoroutine ("startTimer");
		}
		
		// gameOver makes sure the delayed scene load starts only once even though playerDead stays
		// true.
		if (playerDead && !gameOver) {
			gameOver = true;
			StartCoroutine (showGameOver ());
		}
	}
	
	private void setQuestionAnswers ()
	{
		// Operands are 1..10 and the operator 1..4; the displayed left operand, right operand and
		// result are answer, optionRand and ques.
		int num1 = UnityEngine.Random.Range (1, 11);	
		int num2 = UnityEngine.Random.Range (1, 11);
		string sign = "+";//+,-,x,÷
		int ques = 0;
		int answer = 0;
		int wrongAnswer = 0;
		int optionRand = 0;
		
		int mathSign = UnityEngine.Random.Range (1, 5);	
		switch (mathSign) {
		case 1:
			sign = "+";
			ques = num1 + num2;
			answer = num1;
			optionRand = num2;
			break;
		case 2:
			sign = "-";
			ques = num1 - num2;
			answer = num1;
			optionRand = num2;
			break;
		case 3:
			sign = "x";
			ques = num1 * num2;
			answer = num1;
			optionRand = num2;
			break;
		case 4:
			sign = "÷";
			// Division is built backwards from a product so it is always exact: num1 3 and num2 4
			// show 12 ÷ 3 with result 4.
			answer = num1 * num2;
			optionRand = num1;
			ques = num2;
			break;
		default:
			sign = "+";
			ques = num1 + num2;
			answer = num1;
			optionRand = num2;
			break;
		}
		
		
		// The wrong option is the result shifted by 1..3 either way, so it never equals the right
		// one; e.g. 7 can give 4..6 or 8..10.
		int ww = UnityEngine.Random.Range (1, 3);	
		if (ww == 1) {
			wrongAnswer = ques + UnityEngine.Random.Range (1, 4);	
		} else {
			wrongAnswer = ques - UnityEngine.Random.Range (1, 4);		
		}
		
		
		
		this.num1.text = "" + answer;
		this.num2.text = "" + optionRand;
		symbol.text = "" + sign;
		
		// currentAnswer records which button holds the right result for Buttons to check.
		int ranOption = UnityEngine.Random.Range (1, 3);
		if (ranOption == 1) {
			ans1.text = "" + ques;
			ans2.text = "" + wrongAnswer;
			currentAnswer = 1;
		} else {
			ans1.text = "" + wrongAnswer;
			ans2.text = "" + ques;
			currentAnswer = 2;
		}
		
	}
	
	private IEnumerator startTimer ()
	{
		while (!playerDead) {
			yield return new WaitForSeconds (1);
			
			// With totalTime 10 the display reaches 0 after ten ticks, and the eleventh tick ends
			// the run as time up.
			if (currentTimerNumber > 0) {
				currentTimerNumber--;
				updateTimer ();
			} else {
				playerDead = true;
				currentTimerNumber = totalTime;
				updateTimer ();
				overTextValue = "Time Up!";
			}
		}
	}
	
	private void updateScore ()
	{
		scoreNumber.text = "" + currentScoreNum;
	}
	
	private void updateTimer ()
	{
		timeNumber.text = "" + currentTimerNumber;
	}

	private IEnumerator showGameOver ()
	{
		yield return new WaitForSeconds (0.7f);
		Application.LoadLevel (MiniGame3Scenes.MINI_GAME_3_GAMEOVER_SCENE);
	}

	public void OnButtonHome ()
	{
		// Time scale is global and outlives the scene, so it is restored to 1 before loading the
		// menu.
		Time.timeScale = 1;
		Application.LoadLevel (MiniGame3Scenes.MINI_GAME_3_MENU_SCENE);		
	}
}
