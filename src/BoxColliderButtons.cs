/*
 * Clicking and releasing over this collider fires the Interact trigger on a child Animator, only
 * for objects named Object3 or Thing1.
 */
using UnityEngine;

public class BoxColliderButtons : MonoBehaviour 
{
	public static BoxColliderButtons instance;

	private void Start()
	{
		instance = this;
	}

	public void OnMouseUpAsButton()
	{
		if(gameObject.name == "Object3" || gameObject.name =="Thing1")
		{
			GetComponentInChildren<Animator>().SetTrigger("Interact");
		}
	}
}
