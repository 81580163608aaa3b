/*
 * The player's bullet: flies along its yVector, hits the enemy it touches and goes; off the screen it goes.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
	private OTSprite sprite;
	private int speed = 600;

	void Start()
	{
		sprite = GetComponent<OTSprite>();
		sprite.onCollision = OnCollision;
	}

	void Update()
	{
		sprite.position += sprite.yVector * speed * Time.deltaTime;

		Vector3 view = Camera.main.WorldToViewportPoint(transform.position);
		if (view.x < 0 || view.x > 1 || view.y < 0 || view.y > 1)
		{
			OT.DestroyObject(this);
		}
	}

	public void OnCollision(OTObject owner)
	{
		if (owner.collisionObject.transform.tag == "Enemy")
		{
			owner.collisionObject.GetComponent<Enemy>().EnemyHitByBullet();
			OT.DestroyObject(this);
		}
	}
}
