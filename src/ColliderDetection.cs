/*
 * When an object named Egg hits, this plays the Hit animation and ignores further egg hits for two
 * seconds, until ClearHitted clears the flag.
 */
using UnityEngine;

public class ColliderDetection : MonoBehaviour 
{
	bool hitted;
	
	void OnCollisionEnter(Collision collision)
	{
		if(collision.transform.name == "Egg")
		{
			if (!hitted)
			{
				AnimationHandler._instance.RevertToIdle();
				AnimationHandler._instance.PlayAnim("Hit", 1f, 1f);
				hitted = true;
				Invoke("ClearHitted", 2f);
			}
		}
	}
	
	void ClearHitted()
	{
		hitted = false;
	}
}
