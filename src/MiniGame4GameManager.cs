/*
 * Runs one round of the vertical jumper: it keeps pools of inactive tiles, items and enemies,
 * places them upward from a running height, turns the player's height into the score and, on game
 * over, saves the best score and coins and shows the end panel. Start fills each pool with
 * initialSize clones, places initialSize tiles with a chance of an item and an enemy at each
 * height, then waits paused until GUIManager resumes play. Objects come back through the
 * addInactive methods, and every returned tile at once places a new one higher up, so the column
 * keeps growing from a fixed set of objects. The chosen tile type or sprite index reaches each
 * pooled object as a string tag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MiniGame4GameManager : MonoBehaviour 
{
	public Player player;
	public float ScreenDistance;
	public bool isGameOver;
	public int score;
	public GameObject floor;//physical floor object
	public GameSettings Advanced;

	/// <summary>
	/// Sum of the six tile weights, computed once in Start, so weight changes made later are not
	/// reflected in the draw range.
	/// </summary>
	private float totalWeight;
	/// <summary>
	/// Used both as the size of each pool and as the number of tiles placed in Start, so the tile
	/// pool is empty after Start and is refilled only by returned tiles.
	/// </summary>
	private int initialSize = 40;
	/// <summary>
	/// Height for the next placement; each tile raises it by a random gap, and the item and enemy
	/// generated after a tile take this already raised height, where the next tile will go.
	/// </summary>
	private float currentPosition = 0.5f;
	private Queue<GameObject> tilePool = new Queue<GameObject>();
	private Queue<GameObject> enemyPool = new Queue<GameObject>();
	private Queue<GameObject> itemPool = new Queue<GameObject>();
	public bool isGamePaused = true;
	public GUIManager myGUI;
	public GameObject defaultTile;
	public GameObject defaultItem;
	public GameObject defaultEnemy;
	private Vector3 initCameraPosition;
	public float springBootsTime;
	/// <summary>
	/// Time of the last difficulty step; it starts at 0, so the first step can happen once
	/// Time.time passes 25 seconds.
	/// </summary>
	private float lastTime;
	public AudioSource MusicManager;
	public AudioSource SFXManager;
	private int totalEnemies;
	private int totalItems;

	//new main and home screen
	//use uguitext
	public Text IngameScoreValue;
	public Text EndgameHighScoreValue;
	public Text EndgameCurrentScoreValue;
	
	
	void Start () {

		//player can't sleep in game
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Item and enemy variety come from the prefabs' sprite arrays; a random index below these
		// counts is written to each spawned object's tag.
		totalItems = defaultItem.GetComponent<Powerup> ().mySprites.Length;
		totalEnemies = defaultEnemy.GetComponent<MiniGame4Enemy> ().mySprites.Length;

		// Must run before any tile is generated, because generateTile draws its random number
		// within totalWeight.
		getTotalProbabilityWeight();
		generateTilePool();
		generateEnemyPool();
		generateItemPool();

		for(int i = 0; i < initialSize; i++) 
		{
			generateTile();
			generateItem();
			generateEnemy();
		}
		
		pauseGame();
		// Recorded after setup so showEndScreen can move the camera back here once the round ends.
		initCameraPosition = Camera.main.transform.position;

		MusicManager.pitch = 1f;
	}


	//functions to pause, resume and end game
	public void pauseGame()
	{
		isGamePaused = true;
	}

	public void resumeGame()
	{
		player.gameObject.SetActive (true);
		isGamePaused = false;
	}
	
	/// <summary>
	/// Called once the round is lost; PlayerCamera is disabled so the camera stops following, and
	/// the saved best score is replaced only when the new score is higher.
	/// </summary>
	public void endGame()
	{
		Camera.main.GetComponent<PlayerCamera>().enabled = false;
		isGameOver = true;

		//check if player's got high score, then set new high score
		if (PlayerPrefs.HasKey ("bestScore")) {
			//current score beats saved hi score
			if (PlayerPrefs.   GetInt ("bestScore") < score) {
				PlayerPrefs.SetInt ("bestScore", score);
			}
		//if player doesn't have score yet, player's score is the hi score		
		} else {
			PlayerPrefs.SetInt ("bestScore", score);
		}

		//reward coins for the reached height
		if (PlayerPrefs.HasKey ("MyCoins")) {
			Debug.LogWarning ("Mini Game 4 Adding Coins");
			int coins = PlayerPrefs.GetInt ("MyCoins");
			// The integer division happens before rounding: a score of 50 gives 50 / 12 = 4 coins,
			// and any score below 12 gives none. Coins are added only when a MyCoins key already
			// exists.
			coins += Mathf.RoundToInt (score / 12);
			PlayerPrefs.SetInt ("MyCoins", coins);
			PlayerPrefs.Save ();
		}


		//launch end screen
		StartCoroutine (showEndScreen ());
	}

	void Update () 
	{
		//update player's score on HUD
		if(!isGameOver)
		{
			// The cast truncates toward zero, so y = 3.9 gives 3 and a score of 5, while y = -0.7
			// gives 0 and a score of 2.
			score = (int)player.transform.position.y + 2;
			IngameScoreValue.text = score.ToString () + "m";	
		}
		
		//slow down music at the endgame
		if(isGameOver && MusicManager.pitch > 0.5f)
		{
			// Pitch falls by 0.5 per second of scaled time, so from 1 it reaches 0.5 after about
			// one second and the check stops it there.
			MusicManager.pitch -=0.5f * Time.deltaTime;
		}
		
		if(!GUIManager.isSoundOn)
		{
			// While sound is off this runs every frame, re-pausing the listener and rewriting the
			// saved SoundOn value each time.
			myGUI.turnOffSound();
		}

		//android back button

		if (Input.GetKeyDown (KeyCode.Escape)) {
			// The back key acts on the first matching case only, checked in this order; the
			// high-score branch is reached only when no panel above matched and the game is
			// paused.
			if (myGUI.MainScreenPanel.activeSelf) {
				myGUI.OnButton_Exit ();
			} else if (myGUI.IngameScreenPanel.activeSelf) {

				myGUI.OnButton_InGamePause ();


			} else if (myGUI.EndScreenPanel.activeSelf) {
				myGUI.OnButton_Home ();
			} else if (myGUI.InstructionsPanel.activeSelf) {
				myGUI.hideInstructionsPanel ();
			} else if (myGUI.PauseScreenPanel.activeSelf) {
				myGUI.OnButton_InGameResume ();
			} else if (!isGamePaused) {
				myGUI.OnButton_InGamePause ();
			} else if (myGUI.HighScorePanel.activeSelf) {				
				myGUI.hideHighScorePanel ();				
			}
			
			
		}


	}

	/// <summary>
	/// Places one more tile, with a chance of an item and an enemy at the next height;
	/// addInactiveTile calls it each time a tile is returned.
	/// </summary>
	public void createTile() {
		generateTile();
		generateItem();
		generateEnemy();
		increaseDifficulty(25f);
	}

	/// <summary>
	/// Difficulty changes only when tiles are created: if more than the given seconds have passed
	/// since the last step, enemyProbability rises by 0.005, for example from 0.1 to 0.105.
	/// </summary>
	private void increaseDifficulty(float seconds)
	{
		if((Time.time - lastTime) > seconds)
		{
			lastTime = Time.time;
			Advanced.enemyProbability += 0.005f;
		}
	}


	private void generateItem()
	{
		Vector2 pos1 = new Vector2(Random.Range(-ScreenDistance, ScreenDistance), currentPosition);
	
		float isGenerateRandom = Random.Range(0f, 1f);
		// One uniform roll per call: with itemAppearProbability at 0.2, about one placement in
		// five gets an item.
		if(isGenerateRandom < Advanced.itemAppearProbability)
		{
			GameObject newItem = getInactiveItem();
			newItem.tag = Random.Range(0,totalItems).ToString();
			newItem.transform.position = pos1;//spawn item in relative position of platform
			newItem.SetActive(true);
		}
		
	}

	private void generateEnemy()
	{
		float isGenerateRandom = Random.Range(0f, 1f);
		Vector2 pos1 = new Vector2(Random.Range(-ScreenDistance, ScreenDistance), currentPosition);
		
		if(isGenerateRandom < Advanced.enemyProbability)
		{
			GameObject newEnemy = getInactiveEnemy();
			newEnemy.tag = Random.Range(0,totalEnemies).ToString();
			
			//randomly generate where enemy appears
			newEnemy.transform.position = pos1;
			// Sets the enemy's scale from this manager's own scale with x negated, not from the
			// enemy's scale.
			newEnemy.transform.localScale = new Vector2(-transform.localScale.x, transform.localScale.y);

			newEnemy.SetActive(true);
		}

	}
	
	private void getTotalProbabilityWeight()
	{
		float total = 0f;

		//sum the probability weights of all tile types
		total += Advanced.normalTiles.probabilityWeight;
		total += Advanced.brokenTiles.probabilityWeight;
		total += Advanced.oneTimeOnlyTiles.probabilityWeight;
		total += Advanced.springTiles.probabilityWeight;
		total += Advanced.movingTilesHorizontal.probabilityWeight;
		total += Advanced.movingTilesVertical.probabilityWeight;

		totalWeight = total;
	}
	
	/// <summary>
	/// Walks the cumulative weights in tile order. With weights 10, 5, 5, 3, 2, 2, a draw of 12 is
	/// above 10 but not above 15, so it returns 1. Because the comparison is less-or-equal, a draw
	/// equal to a running total picks the earlier tile.
	/// </summary>
	private int getTileBasedOnRandomNumber(float randomNumber)
	{
		//most hard way to do it, but allows me to change tiles easily 
		if(randomNumber <=  Advanced.normalTiles.probabilityWeight)
		{
			return 0;
		}
		else if(randomNumber <=  Advanced.normalTiles.probabilityWeight 
		        + Advanced.brokenTiles.probabilityWeight)
		{
			return 1;
		}
		else if(randomNumber <=  Advanced.normalTiles.probabilityWeight 
		        + Advanced.brokenTiles.probabilityWeight
		        + Advanced.oneTimeOnlyTiles.probabilityWeight)
		{
			return 2;
		}
		else if(randomNumber <=  Advanced.normalTiles.probabilityWeight 
		        + Advanced.brokenTiles.probabilityWeight
		        + Advanced.oneTimeOnlyTiles.probabilityWeight
		        + Advanced.springTiles.probabilityWeight)
		{
			return 3;
		}
		else if(randomNumber <=  Advanced.normalTiles.probabilityWeight 
		        + Advanced.brokenTiles.probabilityWeight
		        + Advanced.oneTimeOnlyTiles.probabilityWeight
		        + Advanced.springTiles.probabilityWeight
		        + Advanced.movingTilesHorizontal.probabilityWeight)
		{
			return 4;
		}
		else if(randomNumber <=  Advanced.normalTiles.probabilityWeight 
		        + Advanced.brokenTiles.probabilityWeight
		        + Advanced.oneTimeOnlyTiles.probabilityWeight
		        + Advanced.springTiles.probabilityWeight
		        + Advanced.movingTilesHorizontal.probabilityWeight
		        + Advanced.movingTilesVertical.probabilityWeight)
		{
			return 5;
		}
		
		return -1;
	}
	
	private void generateTile()
	{
		GameObject newTile = getInactiveTile();
		
		float randomTile = Random.Range(0f, totalWeight);
		int tileValue = getTileBasedOnRandomNumber(randomTile);

		// The horizontal position is uniform between -ScreenDistance and ScreenDistance, and the
		// vertical position is the current placement height.
		Vector2 pos1 = new Vector2(Random.Range(-ScreenDistance, ScreenDistance), currentPosition);
		//generate tiles randomly considering probabilities
		switch(tileValue)
		{
			case 0:				
				newTile.transform.position = pos1;
				// After placing, the height rises by this type's gap, so the next tile goes above
				// this one.
				currentPosition += Random.Range(Advanced.normalTiles.minimumHeightBetweenTiles,
				                                  Advanced.normalTiles.maximumHeightBetweenTiles);
				newTile.tag = "0";
				newTile.SetActive(true);
			break;
			case 1:
				newTile.transform.position = pos1;
				
				currentPosition += Random.Range(Advanced.brokenTiles.minimumHeightBetweenTiles,
				                                Advanced.brokenTiles.maximumHeightBetweenTiles);
				
				newTile.tag = "1";
			newTile.SetActive(true);
			break;
			case 2:
				newTile.transform.position = pos1;
				
				currentPosition += Random.Range(Advanced.oneTimeOnlyTiles.minimumHeightBetweenTiles,
				                                Advanced.oneTimeOnlyTiles.maximumHeightBetweenTiles);

				newTile.tag = "2";
			newTile.SetActive(true);
			break;
			case 3:
				newTile.transform.position = pos1;
				
				currentPosition += Random.Range(Advanced.springTiles.minimumHeightBetweenTiles,
				                                Advanced.springTiles.maximumHeightBetweenTiles);

				newTile.tag = "3";
			newTile.SetActive(true);
			break;
			case 4:
				newTile.transform.position = pos1;
				
				currentPosition += Random.Range(Advanced.movingTilesHorizontal.minimumHeightBetweenTiles,
				                                Advanced.movingTilesHorizontal.maximumHeightBetweenTiles);

				newTile.tag = "4";
			newTile.SetActive(true);
			break;
			case 5:
				newTile.transform.position = pos1;
				
				currentPosition += Random.Range(Advanced.movingTilesVertical.minimumHeightBetweenTiles,
				                                Advanced.movingTilesVertical.maximumHeightBetweenTiles);
				
				newTile.tag = "5";
			newTile.SetActive(true);
			break;
		}
		
		
	}
	
	//manage endscreen and final score and configure extra gui elements
	private IEnumerator showEndScreen()
	{
		//player's last chance to collide with an item 
		yield return new WaitForSeconds(1.3f);
		
		// Runs after the 1.3 second wait, in which the player can still touch items before the end
		// panel appears.
		Camera.main.transform.position = initCameraPosition;

		//game over, show end screen
		myGUI.showGameOverPanel ();
		
		// endGame has already written the saved best score before this wait ends.
		if (PlayerPrefs.HasKey ("bestScore")) {
			//current score beats saved hi score
			if (PlayerPrefs.GetInt ("bestScore") < score) {
				EndgameHighScoreValue.text = score.ToString () + "m";

			//saved hi core beats current score
			} else {
				EndgameHighScoreValue.text = PlayerPrefs.GetInt ("bestScore").ToString () + "m";
			}
		//if player doesn't have score yet, player's score is the hi score		
		} else {
			EndgameHighScoreValue.text = score.ToString () + "m";
		}
		
		EndgameCurrentScoreValue.text = score.ToString () + "m";
		//all enemies disappear at the end
		foreach(MiniGame4Enemy itemToClear in FindObjectsOfType<MiniGame4Enemy> ())
		{
			itemToClear.gameObject.SetActive(false);
		}

	}
	
	/// <summary>
	/// Deactivating before enqueueing keeps every queued object inactive; the replacement tile is
	/// placed at once.
	/// </summary>
	public void addInactiveTile(GameObject inactiveTile)
	{
		inactiveTile.SetActive(false);
		tilePool.Enqueue(inactiveTile);
		createTile();
	}
	
	/// <summary>
	/// Queue.Dequeue throws InvalidOperationException when the queue is empty, so a tile must have
	/// been returned before each new one is requested.
	/// </summary>
	public GameObject getInactiveTile()
	{
		return tilePool.Dequeue();
	}
	
	public void addInactiveItem(GameObject inactiveItem)
	{
		inactiveItem.SetActive(false);
		itemPool.Enqueue(inactiveItem);
	}
		
	public GameObject getInactiveItem()
	{
		return itemPool.Dequeue();
	}
	
	public void addInactiveEnemy(GameObject inactiveEnemy)
	{
		inactiveEnemy.SetActive(false);
		enemyPool.Enqueue(inactiveEnemy);
	}
		
	public GameObject getInactiveEnemy()
	{
		return enemyPool.Dequeue();
	}
	
	private void generateTilePool()
	{
		for(int i = 0; i < initialSize; i++)
		{
			// Each clone is created at the origin, deactivated, and named with its index before it
			// joins the queue.
			GameObject tileObject = Instantiate(defaultTile, Vector3.zero,Quaternion.identity);
			tileObject.SetActive(false);
			tileObject.name = "Tile" + i;
			tilePool.Enqueue(tileObject);
		}
	}
	
	private void generateItemPool()
	{
		for(int i = 0; i < initialSize; i++)
		{
			GameObject itemObject = Instantiate(defaultItem, Vector3.zero,Quaternion.identity);
			itemObject.SetActive(false);
			itemObject.name = "Item" + i;
			itemPool.Enqueue(itemObject);
		}
	}
	
	private void generateEnemyPool()
	{
		for(int i = 0; i < initialSize; i++)
		{
			GameObject enemyObject = Instantiate(defaultEnemy, Vector3.zero,Quaternion.identity);
			enemyObject.SetActive(false);
			enemyObject.name = "Enemy" + i;
			enemyPool.Enqueue(enemyObject);
		}
	}

}
