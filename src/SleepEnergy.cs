/*
 * The bed room's sleep charger: once the character has slept for chargeTime the bonus coin shows.
 * The coin's own animation events make button_CollectCoins usable, and collecting it shows
 * bonusText. Stopping the charger hides the coin and its text, ready for the next sleep.
 */
using UnityEngine;
using UnityEngine.UI;

public class SleepEnergy : MonoBehaviour 
{
	public static SleepEnergy instance;

	public GameObject bonusCoin;
	public GameObject bonusText;
	public Button button_CollectCoins;
	public float chargeTime = 10f;

	void Awake()
	{
		instance = this;
	}

	public void ActivateEnergyCharger()
	{
		Invoke("ShowBonusCoin", chargeTime);
	}

	void ShowBonusCoin()
	{
		bonusCoin.SetActive(true);
	}

	public void DeactivateEnergyCharger()
	{
		CancelInvoke("ShowBonusCoin");
		bonusCoin.SetActive(false);
		bonusText.SetActive(false);
	}
}
