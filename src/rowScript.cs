using UnityEngine;

public class rowScript : MonoBehaviour
{
	private poolScript pool;
	//tile on color
	private Color32 onColor = new Color32 (255, 255, 255, 255);
	//tile off color
	private Color32 offColor = new Color32 (100, 100, 100, 255);
	//the renderers of the tiles in array form
	//this variable will relate to the rectangles inside this row
	private Renderer[] tiles;
	//determines which tile will be selected as active (clickable)
	public int active;
	//Keeps one random tile immutable, autoclicking
	public bool staticTile;
	//integer to store the random tile number
	private int tilerandom;


	//This function is called by the parent script:
	//generator.cs
	//The contents of this function contains only necessary values
	//to make the game working
	public void InizializeRow ()
	{
		pool = FindObjectOfType<poolScript> ();
		//This variable stores the renderer of all the rectangle children in this respective row
		tiles = GetComponentsInChildren<Renderer> ();
		OverWriteTileStatus ();
		ActivateRandomTile ();
	}

	//This function activates a random tile
	public void ActivateRandomTile ()
	{
		tilerandom = Random.Range (0, tiles.Length);
		ActivateTile (tilerandom, true);
	}

	//activate color to a tile
	void ActivateTile (int number, bool state)
	{
		if (staticTile) {
			return;
		}
		
		active = number + 1;
		if (state) {
			tiles [number].material.color = onColor;
		} else {
			tiles [number].material.color = offColor;
		}
	}
	//This function force all tiles to go to wrong state (off)
	void OverWriteTileStatus ()
	{
		active = 0;
		foreach (Renderer tile in tiles) {
			tile.material.color = offColor;
		}
	}
	//This function is called by the parent script:
	//pool.cs
	public void clickRow ()
	{
		ActivateTile (tilerandom, false);
	}
}
