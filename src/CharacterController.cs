/*
 * The shooter's player: turns toward the last tap and gives that angle, in Orthello's degrees, to the bullets;
 * tinted red when nearly dead.
 */
using UnityEngine;

public class CharacterController : MonoBehaviour 
{
	public float Angle;

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Vector2 direction = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
			Angle = Mathf.Atan2(-direction.x, direction.y) * Mathf.Rad2Deg;
			transform.eulerAngles = new Vector3(0, 0, Angle);
		}
	}

	public void SetPlayer()
	{
		GetComponent<SpriteRenderer>().color = Color.red;
	}
}
