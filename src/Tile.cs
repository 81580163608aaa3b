/*
 * A tile of the jumper. The tag that the manager gives it picks its kind: "0" normal, "1" broken (no
 * bounce; landed on, it breaks and falls), "2" once (one bounce, then it goes), "3" spring (a higher
 * bounce), "4" moves sideways, "5" moves up and down. Below the camera's view it goes back to the
 * manager, which places the next tile above.
 */
using UnityEngine;

public class Tile : MonoBehaviour 
{
	public float springBounce = 1.5f;
	public float moveSpeed = 2f;
	public float moveDistance = 1f;
	public float fallSpeed = 6f;
	private MiniGame4GameManager Game;
	private Vector3 startPosition;
	private float startTime;
	private bool isBroken;

	void Awake () {
		Game = FindObjectOfType<MiniGame4GameManager> ();
	}

	void OnEnable () {
		startPosition = transform.position;
		startTime = Time.time;
		isBroken = false;
		GetComponent<BoxCollider2D> ().enabled = true;
	}

	void Update () {
		float offset = Mathf.Sin ((Time.time - startTime) * moveSpeed) * moveDistance;
		if(isBroken)
		{
			transform.Translate (0, -fallSpeed * Time.deltaTime, 0);
		}
		else if(tag == "4")
		{
			transform.position = startPosition + new Vector3 (offset, 0, 0);
		}
		else if(tag == "5")
		{
			transform.position = startPosition + new Vector3 (0, offset, 0);
		}

		if(transform.position.y < Camera.main.ViewportToWorldPoint (Vector3.zero).y)
		{
			Game.addInactiveTile (gameObject);
		}
	}

	// The player landed on it: the bounce that it gives, 1 for a normal one, 0 for none.
	public float land()
	{
		if(tag == "1")
		{
			isBroken = true;
			GetComponent<BoxCollider2D> ().enabled = false;
			return 0f;
		}
		if(tag == "2")
		{
			Game.addInactiveTile (gameObject);
			return 1f;
		}
		return tag == "3" ? springBounce : 1f;
	}
}
