using UnityEngine;

public class Powerup : MonoBehaviour 
{
	public Sprite[] mySprites;
}
