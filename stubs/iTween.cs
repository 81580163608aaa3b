// Stand-in for iTween: ShakeScale shakes an object's scale for a time, then puts it back.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 scale, amount;
	float left;

	public static void ShakeScale(GameObject target, Vector3 amount, float time)
	{
		iTween shake = target.GetComponent<iTween>();
		if (shake == null)
		{
			shake = target.AddComponent<iTween>();
			shake.scale = target.transform.localScale;
		}
		shake.amount = amount;
		shake.left = time;
	}

	void Update()
	{
		left -= Time.deltaTime;
		if (left <= 0f)
		{
			transform.localScale = scale;
			Destroy(this);
			return;
		}
		transform.localScale = scale + new Vector3(Random.Range(-amount.x, amount.x), Random.Range(-amount.y, amount.y), Random.Range(-amount.z, amount.z));
	}
}
