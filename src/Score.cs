/*
 * Counts kills and keeps a top-three table loaded from and written to PlayerPrefs under "first",
 * "second" and "third". Each enemy death sends UpDateScore, which increments the score, raises
 * GameHandler's enemy target every 10 points up to 160, spawns a health pack every 50 points, and
 * rebuilds the four-digit text. Update copies that text to two UI Text objects while showScore is
 * set. SetScoreOnReset merges the round's score into the table once per round. The
 * dataBaseCallDone guard enforces this and only reset clears it.
 */
using System.Collections;
using UnityEngine;

/*
 * This class is used to update and Score and also generate health pack
 */
public class Score : MonoBehaviour
{

    public Texture2D score;

    public int first;
    public int second;
    public int third;

    public int currentScore;

    public GameObject healthpack;

    private float xValScore;

    private bool showScore;

    private bool dataBaseCallDone;

    public GameObject ScoreObject;
    public GameObject ScoreObject2;

    private bool isNewHighScore;

    // start-up
    private string scorePoints = "0000";

    // We use this for initialization
    void Start()
    {
        // Stops the device screen from dimming during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        if (!PlayerPrefs.HasKey("first")) {
            first = 0;
        } else
        {
            first = PlayerPrefs.GetInt("first");
        }
        
        if (!PlayerPrefs.HasKey("second")) { second = 0; } else
        {
            second = PlayerPrefs.GetInt("second");
        }

        if (!PlayerPrefs.HasKey("third")) { third = 0; } else
        {
            third = PlayerPrefs.GetInt("third");
        }


        showScore = false;
    }

    public void reset()
    {
        // We score zero.
        currentScore = 0;
        scorePoints = "0000";

        // We are trying to adjults the score.
        showScore = true;
        dataBaseCallDone = false;
    }
    public void ShowHideScore(bool show)
    {
        showScore = show;
    }

    void Update()
    {
        if (showScore)
        {
            ScoreObject.SetActive(true);
            ScoreObject.GetComponent<UnityEngine.UI.Text>().text = scorePoints;
            ScoreObject2.GetComponent<UnityEngine.UI.Text>().text = scorePoints;
        }
        else
        {
            // Only the first text object is hidden; ScoreObject2 keeps its last text.
            ScoreObject.SetActive(false);
        }
    }

    void UpDateScore()
    {
        currentScore++;
        // Scores 10, 20 … 160 each send IncreaseHardness, 16 times in all, raising the target from
        // 4 to 20. Score 170 does not.
        if (currentScore <= 160)
        {
            if ((currentScore % 10 == 0))
            {
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GameHandler>().SendMessage("IncreaseHardness");
            }
        }
        // try and generate healthpack
        if (currentScore % 50 == 0)
        {
            GenerateHealthPack();
        }

        scorePoints = currentScore.ToString();

        // We edit our score know...
        while (scorePoints.Length < 4)
        {

            // For example 7 becomes "0007"; a score of 12345 stays five digits.
            scorePoints = "0" + scorePoints;
        }


    }

    void GenerateHealthPack()
    {

        GameObject OTHealthPack = Instantiate(healthpack);

        if (OTHealthPack != null)
        {
            OTSprite healthPackSprite = OTHealthPack.GetComponent<OTSprite>();
            float x;
            float y;

            // Integer Range excludes its maximum, giving whole values from -200 to 199 on each
            // axis.
            y = UnityEngine.Random.Range(-200, 200);     //left or right y
            x = UnityEngine.Random.Range(-200, 200);        //up or down x    


            healthPackSprite.worldPosition = new Vector2(y, x);
            healthPackSprite.enabled = true;
        }

    }

    public bool IsNewHighScore
    {
        get
        {
            return isNewHighScore;
        }
        set
        {
            isNewHighScore = value;
        }
    }

    public void SetScoreOnReset()
    {
        
        // HealthBar can reach game over again with the guard still set, and this keeps the same
        // score from being merged twice.
        if (!dataBaseCallDone)
        {
            dataBaseCallDone = true;



            ArrayList array = new ArrayList();

            // Strictly greater, so tying the top score does not count as a new high score.
            if (currentScore > first)
            {
                isNewHighScore = true;
            }

            array.Add(currentScore);
            array.Add(first);
            array.Add(second);
            array.Add(third);

            // Sorts ascending. With current 30 and table 50, 20, 10 the list becomes 10, 20, 30,
            // 50, giving first 50, second 30 and third 20. The smallest value is dropped.
            array.Sort();

            first = (int)array[3];
            second = (int)array[2];
            third = (int)array[1];

            PlayerPrefs.SetInt("first", first);
            PlayerPrefs.SetInt("second", second);
            PlayerPrefs.SetInt("third", third);
        }

     
    }
}
