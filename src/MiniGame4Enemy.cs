using UnityEngine;

public class MiniGame4Enemy : MonoBehaviour 
{
	public Sprite[] mySprites;
}
