/*
 * Keeps player health in half-heart units in counter, from 0 up to a cap of 10, starting at 8.
 * UpdateScore takes one unit, UpdateScore1 takes two, and AddHealth gives two. Each then calls
 * SetHealth, which maps counter to the health string ('2' full, '1' half) and to totalHealth.
 * OnGUI draws one icon per character in a column at the right edge. At one unit left the Player is
 * sent "SetPlayer". At zero or below the round ends: the score table is updated, the game-over
 * screen is shown, gameplay components are disabled and enemies are destroyed.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour {


	public Texture2D full;
	public Texture2D half;

	public GUISkin defaultSkin;
	
	private int totalHealth ;

	private Rect totalArea;

	private string health;

	private int size;

	Rect healthSize;

	public int counter;

    public GameObject GameOverScreen;
    public GameObject PauseBtn;

    // Shake with decay
    float shakeTimer = 0f;
    Vector3 shakeValues;
    Vector2 randomShake;
    Vector3 shakeOffset;
    float duration; 
    float magnitude; 
    float intensity = 0.02f;
    float frequency = 30.0f;



    // Use this for initialization
    void Start () {
    
		reset ();
		int width = (Screen.width / 2);
		// Icons are a sixth of half the screen width, so a 1080-pixel-wide screen gives 540 / 6 =
		// 90-pixel icons.
		size  = (width / 6);
		healthSize = new Rect(0,	0,  size,	size);
		// The group starts at 90% of screen width, which is x = 972 on a 1080-pixel screen.
		totalArea = new Rect(Screen.width*0.90f,	0f, Screen.width, Screen.height);
    
	}


	void OnGUI(){
		GUI.skin = defaultSkin;
	
		GUI.BeginGroup(totalArea);
		healthSize = new Rect(0,	10,		size,	size);
		for(int i=0;i<totalHealth;i++){
			// Needs health to have at least totalHealth characters. SetHealth keeps the two equal,
			// and in the zero and negative cases totalHealth 0 reads no characters.
			string s = health.Substring(i, 1);
			
			Texture2D tex = full;
			if(s == "2"){
				tex = full;
			}
			if(s=="1"){
				tex = half;
			}
			
		
			GUI.Label(healthSize, tex);
			healthSize.y += size;
		}
      
		GUI.EndGroup();
	}
	void reset(){
		health = "2222";
		totalHealth = 4;
		// Counter 8 matches "2222", four full icons.
		counter = 8;
	}

	void FixedUpdate1()
	{

        gameObject.transform.forward += shakeOffset;
        UpdateShake();
        
	}
    private void UpdateScore()
    {
        
        counter--;
        SetHealth();
    }

    private void UpdateScore1()
    {

        counter--;
        counter--;
        SetHealth();
    }

    private void AddHealth()
    {
        FindObjectOfType<SoundManagerScene>().PlayHealthGain();
        counter++;
        counter++;
        // Caps health at five full icons: 9 + 2 = 11 is clamped to 10.
        if (counter > 10)
        {
            counter = 10;
        }

        SetHealth();
    }

    private void SetHealth()
    {
        duration = 1;
        magnitude = 1.25f;   
        // For example, counter 7 gives "2221", three full icons and one half.
        switch (counter)
        {

            case 10:
                health = "22222";
                totalHealth = 5;
                break;
            case 9:
                health = "22221";
                totalHealth = 5;
                break;
            case 8: health = "2222";
                totalHealth = 4;
                break;
            case 7: health = "2221";
                totalHealth = 4;
                break;

            case 6: health = "222";
                totalHealth = 3;
                break;
            case 5: health = "221";
                totalHealth = 3;
                break;

            case 4: health = "22";
                totalHealth = 2;
                break;
            case 3: health = "21";
                totalHealth = 2;
                break;

            case 2: health = "2";
                totalHealth = 1;
                break;

            case 1: health = "1";
                totalHealth = 1;
                GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterController>().SendMessage("SetPlayer");
                break;

            // Reached only at exactly 0. A spider bullet at counter 1 gives -1 and goes to
            // default, which ends the round without awarding coins.
            case 0: totalHealth = 0;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Score>().SendMessage("SetScoreOnReset");
                GameOver();
                if (PlayerPrefs.HasKey("MyCoins"))
                {
                    Debug.LogWarning("Mini Game 5 Adding Coins");
                    int coins = PlayerPrefs.GetInt("MyCoins");
                    // Integer division happens before rounding, so a score of 30 adds 30 / 12 = 2
                    // coins.
                    coins += Mathf.RoundToInt(GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Score>().currentScore/12);
                    PlayerPrefs.SetInt("MyCoins", coins);
                    PlayerPrefs.Save();
                }
                break;

            default: totalHealth = 0;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Score>().SendMessage("SetScoreOnReset");
                GameOver();
                break;
        }
    }

    /// <summary>
    /// Each call shrinks frequency and intensity by (1 - dt * 0.25), for example ×0.995 at dt 0.02.
    /// The offsets are sines of the accumulated phase scaled by intensity.
    /// </summary>
    void UpdateShake()
    {
        if (shakeTimer > 0)
        {
            shakeTimer -= Time.deltaTime;

            frequency *= (float)(1 - Time.deltaTime * 0.25);
            intensity *= (float)(1 - Time.deltaTime * 0.25);

            shakeValues.x += Time.deltaTime * frequency;
            shakeValues.y += Time.deltaTime * frequency;
            shakeValues.z += Time.deltaTime * frequency;

            shakeOffset.y = Mathf.Sin(shakeValues.x) * intensity;
            shakeOffset.x = Mathf.Sin(shakeValues.y) * intensity;
            shakeOffset.z = Mathf.Sin(shakeValues.z) * intensity;


        }
    }

    void GameOver()
    {
        if (enabled) AdvertisementsManager.instance.ShowMiniGame1Interstitial();

        PauseBtn.SetActive(false);
        GameOverScreen.SetActive(true);
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Score>().SendMessage("ShowHideScore",false);
        // GameHandler sits on this same camera object, so disabling it stops spawning and player
        // shots.
        gameObject.GetComponent<GameHandler>().enabled = false;       
        gameObject.GetComponent<HealthBar>().enabled = false;
        GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterController>().enabled = false;

        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        for (int i = 0; i < enemies.Length; i++)
        {
            OT.DestroyObject(enemies[i]);
        }

    }

    /// <summary>
    /// Pads the current score to four digits, for example 7 becomes "0007".
    /// </summary>
    public void HighScore(){
    
		
		Score sc = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Score> ();

		string scorePoints = sc.currentScore.ToString();
		
		while(scorePoints.Length<4)
		{
			
			scorePoints = "0"+scorePoints;
		}
	}

}
