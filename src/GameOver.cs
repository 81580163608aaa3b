using UnityEngine;

public class GameOver : MonoBehaviour {

	// Use this for initialization
	GUIText guiT;
	void Start () {
		guiT = GetComponent<GUIText>();
		// We figure out the screen width.
		float swidth = Screen.width;
		// We use the fonts tolerant of the screen.
		guiT.fontSize = (int)swidth/12;

	}

	// Update is called once per frame
	void Update () {

	}
}
