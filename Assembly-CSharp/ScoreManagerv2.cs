/*
 * Keeps a distance score that rises by one each second and a level count raised by callers, shows
 * the saved last and best values at Start, and on GameOver stops the counting and saves the run to
 * PlayerPrefs. StartScoring must be called before any distance counts; GameOver stops the
 * coroutine by the same name it was started with.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ScoreManagerv2 : MonoBehaviour
{
    public GameObject gameManager;
    private float scoreNumber;
    public bool deletePlayerPrefs;//delete prev. saved information, if wanted
    public int timertime;
    private string highScoreKey = "HighScore";
    private string lastScoreKey = "LastScore";
    private string highLevelScoreKey = "HighLevel";
    private string lastLevelScoreKey = "LastLevel";//set playerprefs

    public Text lastScoreText;
    public Text highScoreText;
    public Text lastLevelText;
    public Text highLevelText;
    public int levelScore = 0;
    public int score = 0;
    public int highScore;
    public int lastScore;
    public int highLevelScore;
    public int lastLevelScore;
    private bool scoring = false;
    GameObject suitcase;

    void Start()// set last score and high score, setting score info:distance and level
    {
        if (deletePlayerPrefs)
        {
            // Wipes every PlayerPrefs key, not just these four, so all stored values read back as
            // 0.
            PlayerPrefs.DeleteAll();
        }
        highScore = PlayerPrefs.GetInt(highScoreKey, 0);
        lastScore = PlayerPrefs.GetInt(lastScoreKey, 0);
        highLevelScore = PlayerPrefs.GetInt(highLevelScoreKey, 0);
        lastLevelScore = PlayerPrefs.GetInt(lastLevelScoreKey, 0);
        // The run starts from timertime rather than 0; with timertime 10 the first tick makes 11.
        score = timertime; 
        highScoreText.text = highScore.ToString() + "m";
        lastScoreText.text = lastScore.ToString() + "m";
        highLevelText.text = highLevelScore.ToString();
        lastLevelText.text = lastLevelScore.ToString();
    }

    public void StartScoring()
    {
        StartCoroutine("Countdown", timertime);
    }

    IEnumerator Countdown()
    {
        while (true)
        {
            AddScore();
            yield return new WaitForSeconds(1);
        }
    }

    public void AddScore()
    {
        score++;
    }

    public void addLevelScore()
    {
        levelScore++;
    }

    public void GameOver()
    {
        StopCoroutine("Countdown");
        PlayerPrefs.SetInt(lastScoreKey, score);
        PlayerPrefs.SetInt(lastLevelScoreKey, levelScore);
        PlayerPrefs.Save();
        // Compared with the best read at Start; a tie is not saved, and the shown texts refresh
        // only on the next Start.
        if (score > highScore)
        {
            PlayerPrefs.SetInt(highScoreKey, score);
            PlayerPrefs.Save();
        }

        if (levelScore > highLevelScore)
        {
            PlayerPrefs.SetInt(highLevelScoreKey, levelScore);
            PlayerPrefs.Save();
        }
    }
}
