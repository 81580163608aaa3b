using UnityEngine;

public class GameOverRetr : MonoBehaviour {
	// We have the Retry text...
	public GUIText gt1,gt2;

	// When should the player to be able to press to restart the level...
	public float deadCooldown = 3f;

	// The timing of this
	float cooldownD;

	// We have is finished the situation...
	bool changeMSG;

	// Our retry method
	public string retryMSG = "TAP TO RETURN HOME";
    private void Awake()
    {
        if (PlayerPrefs.HasKey("DeathCounter"))
        {
            PlayerPrefs.SetInt("DeathCounter", PlayerPrefs.GetInt("DeathCounter") + 1);
        } else
        {
            PlayerPrefs.SetInt("DeathCounter", 1);
        }
    }
    // Update is called once per frame
    void Update ()
    {
		// Update the period of the player dies...
		cooldownD += Time.deltaTime;

		// and By the time of the player dies...
		if(cooldownD>deadCooldown) {
			// We need to update the message...
			if(!changeMSG) {
					ChangeToRetry();
				}

			// We press the mouse to restart the  level...
			if(Input.GetMouseButtonUp(0)) {
                int score = GameObject.Find("Score").GetComponent<ScoreGUI>().score;
                if (PlayerPrefs.HasKey("MyCoins"))
                {
                    Debug.LogWarning("Mini Game 2 Adding Coins");
                    int coins = PlayerPrefs.GetInt("MyCoins");
                    coins += Mathf.RoundToInt(score / 12);
                    PlayerPrefs.SetInt("MyCoins", coins);
                    PlayerPrefs.Save();
                }

                AdvertisementsManager.instance.ShowMiniGame2Interstitial();
                

                gt1.text = "LOADING...";
                gt2.text = "LOADING...";
                Application.LoadLevel(Application.loadedLevel);
                   
				}
		}
	}
	
	// Change the text to retry...
	void ChangeToRetry() {
		changeMSG = true;
		gt1.text = retryMSG;
		gt2.text = retryMSG;
	}
}
