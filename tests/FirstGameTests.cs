using UnityEngine;
using Xunit;

/// <summary>Scene Scene_06 and scene GameOver, the first game.</summary>
public class FirstGameTests : EngineTest
{
    [Fact]
    public void ScoreManagerCountsAndSavesOnLeavingTheScene()
    {
        PlayerPrefs.SetInt("HighScore", 4);
        PlayerPrefs.SetInt("highPresentsScore", 9);
        var scores = Make("ScoreManager", typeof(ScoreManager)).GetComponent<ScoreManager>();
        scores.lastScoreText = Make("Last").AddComponent<TextMesh>();
        scores.highScoreText = Make("High").AddComponent<TextMesh>();
        scores.lastPresentsScoreText = Make("LastPresents").AddComponent<TextMesh>();
        scores.highPresentsScoreText = Make("HighPresents").AddComponent<TextMesh>();
        scores.timertime = 2;
        Engine.Run(0.1);
        Assert.Equal("Max Distance: 4m", scores.highScoreText.text);
        Assert.Equal("9", scores.highPresentsScoreText.text);

        scores.StartScoring();
        Engine.Run(3.5);
        scores.AddScorePresent();
        UnityEngine.SceneManagement.SceneManager.LoadScene("GameOver");
        Engine.Run(0.02);

        Assert.Equal(6, PlayerPrefs.GetInt("LastScore", 0));
        Assert.Equal(6, PlayerPrefs.GetInt("HighScore", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("presentsScore", 0));
        Assert.Equal(9, PlayerPrefs.GetInt("highPresentsScore", 0));
    }
}
