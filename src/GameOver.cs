using UnityEngine;

public class GameOver : MonoBehaviour {

	// Use this for initialization
	GUIText guiT;
	void Start () {
		guiT = GetComponent<GUIText>();
		// We use the fonts tolerant of the screen.
		guiT.fontSize = Screen.width/12;

	}

	// Update is called once per frame
	void Update () {

	}
}
