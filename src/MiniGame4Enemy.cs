/*
 * An enemy of the jumper: it shows the sprite that its tag picks and, below the camera's view, goes
 * back to the manager's pool. The player ends the round when it touches one.
 */
using UnityEngine;

public class MiniGame4Enemy : MonoBehaviour 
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
			Game.addInactiveEnemy (gameObject);
		}
	}
}
