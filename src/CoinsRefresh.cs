/*
 * Writes the saved coin balance, or 0 if there is none, into this object's Text once at start. The
 * one-second wait then ends the coroutine without repeating.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CoinsRefresh : MonoBehaviour 
{
	void Start()
	{
		StartCoroutine(RefreshCoins());
	}
	IEnumerator RefreshCoins () 
	{
		if(PlayerPrefs.HasKey("MyCoins"))
		{
			gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("MyCoins").ToString();
		}
		else
		{
			gameObject.GetComponent<Text>().text = "0";
		}
		yield return new WaitForSeconds(1f);
	}
}
