/*
 * An item of the jumper: it shows the sprite that its tag picks; the player touching it gets spring
 * boots for the manager's springBootsTime. Touched, or below the camera's view, it goes back to the
 * manager's pool.
 */
using UnityEngine;

public class Powerup : MonoBehaviour 
{
	public Sprite[] mySprites;
	private MiniGame4GameManager Game;

	void Awake () {
		Game = FindObjectOfType<MiniGame4GameManager> ();
	}

	void OnEnable () {
		GetComponent<SpriteRenderer> ().sprite = mySprites[int.Parse (tag)];
	}

	void Update () {
		if(transform.position.y < Camera.main.ViewportToWorldPoint (Vector3.zero).y)
		{
			Game.addInactiveItem (gameObject);
		}
	}

	void OnCollisionEnter2D(Collision2D coll)
	{
		Player player = coll.gameObject.GetComponent<Player> ();
		if(player)
		{
			player.wearSpringBoots (Game.springBootsTime);
			Game.addInactiveItem (gameObject);
		}
	}
}
