/*
 * Starts clear; FadeToNewScene fades its image in over fadeTime, then loads the scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ScreenFader : MonoBehaviour 
{
	public float fadeTime = 0.5f;

	void Start()
	{
		GetComponent<Image>().CrossFadeAlpha(0f, 0f, true);
	}

	public IEnumerator FadeToNewScene(string sceneName)
	{
		GetComponent<Image>().CrossFadeAlpha(1f, fadeTime, true);
		yield return new WaitForSecondsRealtime(fadeTime);
		Application.LoadLevel(sceneName);
	}
}
