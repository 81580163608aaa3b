using UnityEngine;

public class HighScoreUpdate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// We update the text
		gameObject.GetComponent<UnityEngine.UI.Text>().text = ("HIGH SCORE: " + PlayerPrefs.GetInt("highScore").ToString());
	}
}
