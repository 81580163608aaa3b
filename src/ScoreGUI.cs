/*
 * Shows the score and the best saved under highScore, raising the best each frame and saving it on
 * destroy.
 */
using UnityEngine;

public class ScoreGUI : MonoBehaviour
{
	public int score;
	public static int HighScore;
	private GUIText guiT;

	// Use this for initialization
	void Start ()
	{
		guiT = GetComponent<GUIText> ();
		HighScore = PlayerPrefs.GetInt ("highScore");
	}

	void OnDestroy ()
	{
		PlayerPrefs.SetInt ("highScore", HighScore);
	}
	// Update is called once per frame
	void Update ()
	{
		if (score > HighScore) {
			HighScore = score;
		}
		guiT.text = "Score: " + score + "\nHigh-Score: " + HighScore;
		// Font scales with width; 1920 pixels gives 128.
		guiT.fontSize = Screen.width / 15;
	}
}
