/*
 * Shows the coin balance each time the panel is enabled, with 0 when no balance is saved, and
 * keeps the static isCoinsPanelActive flag in step through OnEnable and OnDisable. purchaseButton
 * swaps the free-coins panel for the purchase panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsPanel : MonoBehaviour
{
	public GameObject freeCoinsPanel;
	public GameObject purchaseCoinsPanel;
	public static CoinsPanel instance;
	public static bool isCoinsPanelActive;

	void Start()
	{
		instance = this;
	}

	void OnEnable() 
	{
		
		isCoinsPanelActive = true;
		if (PlayerPrefs.HasKey("MyCoins"))
		{
			transform.Find("Money").gameObject.transform.Find("Novci").GetComponent<Text> ().text = string.Empty + PlayerPrefs.GetInt ("MyCoins");
		}
		else
		{
			transform.Find("Money").gameObject.transform.Find("Novci").GetComponent<Text> ().text = "0";
		}
	}

	void OnDisable()
	{
		isCoinsPanelActive = false;
	}

	public void refreshNovci()
	{
		// This needs a child named Money with a child Novci that holds a Text.
		transform.Find("Money").gameObject.transform.Find("Novci").GetComponent<Text>().text = string.Empty + PlayerPrefs.GetInt("MyCoins");
	}

	public void purchaseButton()
	{
		freeCoinsPanel.SetActive(false);
		purchaseCoinsPanel.SetActive(true);
	}
}
