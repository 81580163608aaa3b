/*
 * Holds the UI handlers that move the game between menu, play, pause and game over by toggling
 * components found by tag on the camera and the Player. GameStart resets and re-enables the
 * HealthBar, GameHandler, Score and player controller. Pause zeroes timeScale and stops the music
 * and input, and OnPlayAgainClick reverses each of those steps. Replay clears every Enemy and
 * Bullet object and is called at every transition. SetSound mutes through AudioListener,
 * separately from SoundManagerScene's own sound flag.
 */
using UnityEngine;
using System.Collections;


public class MainMenu : MonoBehaviour
{
    public string btn;
    public GameObject StartPanel;
    public GameObject CreditsPanel;
    public GameObject HighScorePanel;
    
    public GameObject PauseBtn;
    public GameObject SoundOn;
    public GameObject SoundOff;


    // Use this for initialization
    void Awake()
    {

    }

    void Start()
    {

    }



    void OnClick()
    {

        Debug.Log("Button = " + btn);

    }


    void OnCreditsClick()
    {
       
    }

    void OnPauseClick()
    {
        // With timeScale 0, movement scaled by Time.deltaTime stops and WaitForSeconds coroutines
        // do not advance.
        Time.timeScale = 0f;
        GameObject.Find("gameplayback").GetComponent<AudioSource>().Stop();
        GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterController>().enabled = false;
        // Disabling GameHandler stops spawning and shooting, because both run in its Update.
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GameHandler>().enabled = false;

    }

    void OnPlayAgainClick()
    {
        Time.timeScale = 1f;
        GameObject.Find("gameplayback").GetComponent<AudioSource>().Play();
        GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterController>().enabled = true;
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GameHandler>().enabled = true;
    }

    void MainMenuOnGameOver()
    {
        Debug.Log("Main Menu On Game Over");
        HighScorePanel.SetActive(false);
        StartPanel.SetActive(true);
        // Stopping HealthBar and Score removes the health icons and score updates from the menu
        // screen.
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<HealthBar>().enabled = false;
        GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Score>().enabled = false;
        

        Replay();
    }

    void OnHighScoreClick(bool flag)
    {
        if (flag)
        {
            HighScore();
        }
        StartCoroutine(ShowFaceBookLeaderboard());
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<HealthBar>().enabled = false;
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Score>().enabled = false;

        Replay();
    }

    private IEnumerator ShowFaceBookLeaderboard()
    {


      
        yield return null;
    }

    public void GameStart()
    {
        AdvertisementsManager.instance.ShowMiniGame1Interstitial();
        Time.timeScale = 1f;
        Replay();
        // The pause button is a child named "PauseBtn" under the PauseBtn object.
        PauseBtn.transform.Find("PauseBtn").gameObject.SetActive(true);
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GameHandler>().enabled = true;
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<HealthBar>().enabled = true;
        // HealthBar reset restores counter 8 and four icons, and GameHandler Reset restores the
        // enemy target of 4 and the spawn count used for Spider timing.
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<HealthBar>().SendMessage("reset");
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GameHandler>().SendMessage("Reset");
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Score>().enabled = true;
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Score>().SendMessage("ShowHideScore", false);
        // Score's reset itself sets showScore to true, so the hide before it and the show after it
        // leave the score visible.
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Score>().SendMessage("reset");
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Score>().SendMessage("ShowHideScore", true);
        GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterController>().enabled = true;
        // Restores the player's normal tint for the new round.
        GameObject.FindGameObjectWithTag("Player").GetComponent<SpriteRenderer>().color = Color.white;
        // Clears last round's high-score flag, which SetScoreOnReset sets only when a round beats
        // the top score.
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Score>().IsNewHighScore=false;

  
    }

    void Replay()
    {
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        for (int i = 0; i < enemies.Length; i++)
        {
            OT.DestroyObject(enemies[i]);
        }
        GameObject[] bullets = GameObject.FindGameObjectsWithTag("Bullet");
        for (int i = 0; i < bullets.Length; i++)
        {
            OT.DestroyObject(bullets[i]);
        }
    }


    /// <summary>
    /// Pads each of the three table scores to four digits in turn, reusing one variable, for
    /// example 45 becomes "0045".
    /// </summary>
    public void HighScore()
    {
       
        
        Score sc = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Score>();

        string scorePoints = sc.first.ToString();

        while (scorePoints.Length < 4)
        {

            scorePoints = "0" + scorePoints;
        }

         scorePoints = sc.second.ToString();

        while (scorePoints.Length < 4)
        {

            scorePoints = "0" + scorePoints;
        }

         scorePoints = sc.third.ToString();

        while (scorePoints.Length < 4)
        {

            scorePoints = "0" + scorePoints;
        }


    }

    /// <summary>
    /// Pausing the listener and zeroing its volume silences all audio until it is called with
    /// false.
    /// </summary>
    void SetSound(bool mute)
    {
        if (mute) {
            AudioListener.pause = true;
            AudioListener.volume = 0;
        } else
        {
            AudioListener.pause = false;
            AudioListener.volume = 1;
        
        }
    }
}
