/*
 * Each frame, eases the camera toward a spot that puts the target at screen center, with x pinned
 * at 0 and y kept at or above 5.39.
 */
using UnityEngine;

public class PlayerCamera : MonoBehaviour {

	public Transform target;
	float dampTime = 0.5f;
	private Vector3 velocity = Vector3.zero;

	void Start () {
	
	}
	
	void Update () {
		if (target)
		{
			Vector3 point = GetComponent<Camera>().WorldToViewportPoint(target.position);
			Vector3 delta = target.position - Camera.main.ViewportToWorldPoint(new Vector3(.5f, .5f, point.z));
			Vector3 destination = transform.position + delta;
			destination.x = 0;
			if(destination.y < 5.39f)
				destination.y = 5.39f;
			transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
		}
	}
}
