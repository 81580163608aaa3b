/*
 * Scrolls the material's texture sideways; the offset is elapsed time times speed, so at 0.3 it
 * reaches 3 after ten seconds.
 */
using UnityEngine;

public class BgScroller : MonoBehaviour 
{
	private Renderer rend;
	public float speed = 0.3f;

	// Use this for initialization
	void Start () 
	{
	
		rend = this.gameObject.GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
	
		Vector2 offset = new Vector2 (Time.time * speed, 0);
		rend.material.mainTextureOffset = offset;
	}
}
