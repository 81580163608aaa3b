/*
 * The jumper's player: while the round runs (not paused, not over) it moves sideways by the
 * Horizontal axis, falls under its own gravity and, falling, bounces on the tile found between it
 * and its groundCheck, playing the bounce's effect through the manager's SFXManager. Spring boots
 * make its bounces higher for a while. Falling below the camera's view or touching an enemy ends
 * the round.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour 
{
	public MiniGame4GameManager Game;
	public Transform groundCheck;
	public float speed = 5f;
	public float gravity = 20f;
	public float jumpSpeed = 13f;
	public float springBootsBounce = 1.4f;
	private Vector2 velocity;
	private bool hasSpringBoots;

	void Update () 
	{
		if(Game.isGamePaused || Game.isGameOver)
		{
			return;
		}

		velocity.x = Input.GetAxis ("Horizontal") * speed;
		velocity.y -= gravity * Time.deltaTime;
		transform.position += (Vector3)(velocity * Time.deltaTime);

		//only a falling player lands on a tile
		if(velocity.y < 0)
		{
			RaycastHit2D hit = Physics2D.Linecast (transform.position, groundCheck.position, 1 << LayerMask.NameToLayer ("Tiles"));
			if(hit)
			{
				bounce (hit.collider.GetComponent<Tile> ());
			}
		}

		if(transform.position.y < Camera.main.ViewportToWorldPoint (Vector3.zero).y)
		{
			Game.endGame ();
		}
	}

	// The floor has no Tile script and gives a normal bounce; effects: 0 jump, 1 spring, 2 break.
	private void bounce(Tile tile)
	{
		float force = tile ? tile.land () : 1f;
		SoundManager sounds = Game.SFXManager.GetComponent<SoundManager> ();
		if(force == 0f)
		{
			sounds.playSFX (2);
			return;
		}

		velocity.y = jumpSpeed * force * (hasSpringBoots ? springBootsBounce : 1f);
		sounds.playSFX (force > 1f ? 1 : 0);
	}

	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.GetComponent<MiniGame4Enemy> () && !Game.isGameOver)
		{
			Game.endGame ();
		}
	}

	public void wearSpringBoots(float time)
	{
		StopCoroutine ("springBoots");
		StartCoroutine ("springBoots", time);
	}

	private IEnumerator springBoots(float time)
	{
		hasSpringBoots = true;
		yield return new WaitForSeconds (time);
		hasSpringBoots = false;
	}
}
