using UnityEngine;

public class Scroller : MonoBehaviour {

	public float speed;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		//offset smoothly
		Vector2 offSet = new Vector2 (Time.time * speed, 0);

		//background
		GetComponent <SpriteRenderer>().material.mainTextureOffset = offSet;

	}
}
