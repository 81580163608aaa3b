using UnityEngine;

public class poolScript : MonoBehaviour
{
	public static poolScript instance;


	//the score controller that receives the points
	private ScoreGUI score;
	//array that define the order of the rows
	private rowScript[] rows;

	//difference between the generated row position
	private float rowYDifference;
	//for the lerp function
	private float rowLerp;
	//pool start position
	private Vector3 origin;
	//pool final position
	private Vector3 advent;

	private generator gen;
	private float tollerance;

	//isAndroid check whether user's using Android or Mouse input
	private bool isAndroid;

	void Start ()
	{
		//This comparison check if user's device uses the android platform
		if (Application.platform == RuntimePlatform.Android) {
			isAndroid = true;
		}
		
		instance = this;
		//fetch the score controller
		score = FindObjectOfType<ScoreGUI> ();
		gen = FindObjectOfType<generator> ();
		tollerance = gen.pixeltileX / gen.tollerance;
	}

	//Will be called by the generator script after the player has
	//Pressed the Play! button
	public void InizializePool ()
	{
		//Get children from pool
		rows = GetComponentsInChildren<rowScript> ();
		//Define row Y difference (roughly)
		rowYDifference = Vector3.Distance (rows [0].transform.position, rows [1].transform.position);
		//Get current pool position
		advent = transform.position;
	}

	void OKClick ()
	{
		score.score++;
		if (PlayerPrefs.GetInt ("Sound2") == 1) {
			gen.sound.Play ();
		}
		//Call the click button function
		rows [rows.Length - 2].staticTile = false;
		rows [rows.Length - 2].ActivateRandomTile ();
		ChangeLastRowPosition (rows [0]);
		//Re-arrange the array to the right order
		ReArrangeArray ();
		//Change the pool container position
		ChangePoolPosition ();
	}

	//Change the final position of the pool container
	void ChangePoolPosition ()
	{
		origin = advent;
		advent = origin;
		advent.y -= rowYDifference;
		rowLerp = 0;
	}


	void Update ()
	{
		//A simple value increaser used both to move the pool container and do a config on rows
		if (rowLerp < 1) {
			rowLerp += Time.deltaTime * gen.speed;
			rowLerp = Mathf.Clamp (rowLerp, 0, 1);
		}
		//Function who actually moves the pool
		MoveAll ();
	
		
		if (isAndroid) {
			foreach (Touch touch in Input.touches) {
				if (touch.phase == TouchPhase.Began) {
					float mouseX = touch.position.x;
					try {
						SendClickToRow (rows [2], mouseX);
					} catch {
						//A little try/catch so errors won't bother you.
					}
				}
			}
		} else if (Input.GetMouseButtonDown (0)) {
			float mouseX = Input.mousePosition.x;
			try {
				SendClickToRow (rows [2], mouseX);
			} catch {
				//A little try/catch so errors won't bother you.
			}
		}
	}

	//function who receives the click and send a command to the row
	//A little try/catch in Update() will prevent errors
	void SendClickToRow (rowScript row, float mouseX)
	{//row active is the row
		
		float tileActiveLeftX = gen.pixeltileX * (row.active - 1) - tollerance;
		float tileActiveRightX = gen.pixeltileX * (row.active) + tollerance;
		if (mouseX > tileActiveLeftX && mouseX < tileActiveRightX) {
			row.clickRow ();
			OKClick ();
		} else {
			GameOverFunction ();
		}
	}

	//This function change the position of the last row to it's right position
	//in the pool, right behind the top hidden row.
	void ChangeLastRowPosition (rowScript lastrow)
	{
		Vector3 temppos = lastrow.transform.position;
		temppos.y = rows [rows.Length - 1].transform.localPosition.y
		+ rowYDifference;
		lastrow.transform.localPosition = temppos;
	}

	//Change the array order to the right order
	//by forgetting replacing the last row who's on the first of the rows
	//order
	void ReArrangeArray ()
	{
		rowScript[] temparray = new rowScript[rows.Length];
		int n = 1;
		temparray [0] = rows [1];
		temparray [temparray.Length - 1] = rows [0];
		for (; n < temparray.Length - 1; n += 1) {
			temparray [n] = rows [n + 1];
		}
		rows = temparray;
	}

	//This function is called in the Update() function to move the pool down or up
	//and to create a delay from both Start() and Update() functions
	void MoveAll ()
	{
		Vector3 temppos = transform.position;
		temppos.y = Mathf.Lerp (origin.y, advent.y, rowLerp);
		transform.position = temppos;
	}

	public void GameOverFunction ()
	{
		foreach (rowScript row in rows) {
			Destroy (row);
		}

		Destroy (this);
		gen.gameover.SetActive (true);
		Destroy (GameObject.Find ("Timer"));
	}
}
