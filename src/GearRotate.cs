using UnityEngine;

public class GearRotate : MonoBehaviour
{
	private bool left;

	// Use this for initialization
	private void Start ()
	{
		if (this.gameObject.name == "gearL") {
			left = true;
		} else {
			left = false;
		}
	}
	
	// Update is called once per frame
	private void Update ()
	{
		if (left && !GameScene.playerDead) {
			transform.Rotate (new Vector3 (0, 0, Time.deltaTime * 60));
		} else if (!left && !GameScene.playerDead) {
			transform.Rotate (new Vector3 (0, 0, Time.deltaTime * -60));		
		}
	}
}
