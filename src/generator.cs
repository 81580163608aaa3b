using UnityEngine;

public class generator : MonoBehaviour
{
	public static generator instance;
	public int collumns = 4;
	public int rows = 6;
	public float speed = 10f;
	//NOTE: change the Tile prefab in inspector (insert ur png sprite)
	public Sprite TileSprite;
	public float pixeltileY;
	public float pixeltileX;
	public float tollerance = 3;
	private static bool start;
	//the pixel dimention of tile prefab
	private float spritePXunit;
	//save automatically here the device screen dimension
	private float screenW;
	private float screenH;
	//number of pool part (rows + 3 hidden rows)
	private int hiddenRows = 3;
	//determines in which col a tile will be placed (center)
	private int iC;
	//determines in which row a tile will be placed (center)
	private int iR;
	//pool array containing generated rows number
	private Transform[] rowsArray;
	//save current tile
	private Transform currentTile;
	//pool container
	private GameObject pool;
	//get row scripts
	rowScript[] rowScripts;
	//get pool script to set the used data
	poolScript poolScr;
	//Tile Holder
	private Transform tile;
	//Tile Height
	private float firstTileY;
	public GameObject gameover;
	public GameObject timer;
	public AudioSource sound;

	// Use this for initialization
	void Start ()
	{
		instance = this;
		//store automatically the screen dimension in variables
		screenW = Screen.width;
		screenH = Screen.height;
		Camera.main.orthographicSize = Screen.height / 100.0f / 2.0f;
		Starter ();
	}

	public void BeginGame ()
	{
		poolScr.InizializePool ();
		timer.SetActive (true);
	}

	//This function call CreateStructure function in order to
	//Generate the pool structure
	//Then the game Generates the tiles that will going to be find in the pool
	public void Starter ()
	{

		//Fetch automatically a dimension to adjust objects
		//Remember: THE TILE PREFAB'S PIVOT MUST BE THE CENTER POINT OF THE IMAGE SPRITE
		//OR THE CODE WILL NEED TO BE CHANGED TO FIT YOUR OWN TILE PREFAB STYLE
		spritePXunit = TileSprite.bounds.size.x * 100f;
		
		//Store the row number in an array
		rowsArray = new Transform[rows + hiddenRows];
		
		CreateStructure ();//CreateStructure creates the pool, pool children and tile holders
		while (iR < rowsArray.Length) {	
			while (iC < collumns) {
				//SpawnTile function spawns the tile with it's localscale and local position
				//according to the cols in which it will be place
				SpawnTile ();
				
				//This if function is called only for the first collum
				if (iC == 0) {
					//store the y value in this variable
					firstTileY = tile.position.y;
					//assign the first tile y value to the row y position
					Vector3 temp = rowsArray [iR].transform.position;
					temp.y = firstTileY;
					rowsArray [iR].transform.position = temp;
				}
				
				//Put the tile object in the respective row holder
				currentTile.parent = rowsArray [iR];
				//Move the while loop to the next collum
				iC++;
			}
			//Comeback first collum
			iC = 0;
			//Move the while loop to the next row
			iR++;
		}
	
		//Assign each generated rows to the pool children
		foreach (Transform child in rowsArray) {
			child.parent = pool.transform;
		}
	
		//Get children from pool
		rowScripts = pool.GetComponentsInChildren<rowScript> ();
		//This for configures some rows and tile children
		foreach (rowScript child in rowScripts) {
			if (child == rowScripts [0] || child == rowScripts [rowScripts.Length - 1] || child
			                                                            == rowScripts [rowScripts.Length - 2]
			                                                            || child == rowScripts [1]) {
				//This values make the top and botton row immutable 
				child.staticTile = true;
			}
		
			child.InizializeRow ();
		}
	}

	void CreateStructure ()
	{
		//instatiate pool and get pool script
		pool = new GameObject ("pool");
		pool.AddComponent<poolScript> ();
		poolScr = pool.GetComponent<poolScript> ();
		
		//this for create rows holders with rowscript
		for (int i = 0; i < rowsArray.Length; i++) {
			GameObject rowHolder = new GameObject ("row");
			rowHolder.AddComponent<rowScript> ();
			rowsArray [i] = rowHolder.transform;
		}
	}

	void SpawnTile ()
	{
		//This function spawn the tiles and make it fit into the screen size
		GameObject TileObj = (GameObject)Instantiate (Resources.Load ("Tile"), Vector3.zero, Quaternion.identity);
		// get the Prefab Tile Object into this variable
		tile = TileObj.transform;
		// store the local scale and local position of the prefab Tile Object in variables
		Vector3 myScale = tile.localScale;
		
		// this algorithm allow to fit the screen dimension regardless the screen type
		// NOTE: Handle with care (change randomly may breke the code formula)
		float FitToScreenW = screenW / spritePXunit / collumns;
		float FitToScreenH = screenH / spritePXunit / rows;
		
		//Add the screen dimension size into the Tile local scale
		myScale.x = FitToScreenW;
		myScale.y = FitToScreenH;
		
		tile.localScale = myScale;
		
		//Store the fitted tile size into this variables
		pixeltileX = FitToScreenW * spritePXunit;
		pixeltileY = FitToScreenH * spritePXunit;
		
		//The col position is done using the sprite dimension in proportion to the screen size
		//AND using the iC and iR data from Starter
		Vector3 TileCenter = new Vector3 (pixeltileX / 2 * (1 + iC * 2), pixeltileY / 2 * (1 + iR * 2) - pixeltileY,
			                    100f);    
		Vector3 create = Camera.main.ScreenToWorldPoint (TileCenter);
		tile.position = create;

		currentTile = tile;
	}
}
