using UnityEngine;

public class OmbraGUI : MonoBehaviour {
	public GUIText norm;
	
	private GUIText guit;
	// Use this for initialization
	void Start () {
		guit = GetComponent<GUIText>();
	}
	
	// Update is called once per frame
	void Update () {
		guit.text = norm.text;
		guit.fontSize = norm.fontSize;
	}
}
