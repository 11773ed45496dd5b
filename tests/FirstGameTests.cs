/*
 * Checks the first game's scripts (GameManager, Fall, ScoreManager, DeathScript, GameOver,
 * TunnelSpawn and Move) on objects built and wired by hand. Each test lets simulated time pass
 * with Engine.Run, fires contacts with Engine.Contact, and then reads positions, tags, PlayerPrefs
 * values and the loaded scene. BuildScene06 fills the shared fields for the first two tests; the
 * other tests make only the objects they need.
 */
using UnityEngine;
using Xunit;

/// <summary>Scene Scene_06 and scene GameOver, the first game.</summary>
public class FirstGameTests : EngineTest
{
    /// <summary>
    /// Set by BuildScene06; they stay null in tests that don't call it.
    /// </summary>
    GameObject trigger, player, firstTunnel, wind;
    GameManager manager;
    ScoreManager scores;
    Fall fall;

    /// <summary>
    /// Gives the ScoreManager all four TextMesh outputs, so every text it writes has a target.
    /// </summary>
    static ScoreManager Scores()
    {
        var scores = Make("ScoreManager", typeof(ScoreManager)).GetComponent<ScoreManager>();
        scores.lastScoreText = Make("Last").AddComponent<TextMesh>();
        scores.highScoreText = Make("High").AddComponent<TextMesh>();
        scores.lastPresentsScoreText = Make("LastPresents").AddComponent<TextMesh>();
        scores.highPresentsScoreText = Make("HighPresents").AddComponent<TextMesh>();
        return scores;
    }

    static GameObject Tagged(GameObject g, string tag)
    {
        g.tag = tag;
        return g;
    }

    /// <summary>
    /// Tags the prefab so its clones can be counted with FindGameObjectsWithTag; the prefab itself
    /// is not among the found objects, as the empty tunnel search in the last test shows.
    /// </summary>
    static GameObject Prefab(string tag) => Tagged(Engine.Prefab(tag), tag);

    void BuildScene06()
    {
        var camera = Make("Main Camera", typeof(Camera), typeof(Fall));
        camera.tag = "MainCamera";
        fall = camera.GetComponent<Fall>();
        // Fall starts disabled so that no pieces appear until the trigger contact turns it on.
        fall.enabled = false;
        fall.prefab = Prefab("piece");
        player = Player();
        player.AddComponent<OVR_RB_Player>();
        scores = Scores();
        firstTunnel = Make("Tunnel", typeof(Move));
        // Disabled for the same reason; the first test expects the contact to enable it.
        firstTunnel.GetComponent<Move>().enabled = false;
        wind = Make("Wind");
        trigger = Make("GameManager", typeof(GameManager));
        manager = trigger.GetComponent<GameManager>();
        (manager.Wind, manager.firstTunnel, manager.MainCamera, manager.ScoreManager) = (wind, firstTunnel, camera, scores.gameObject);
        (manager.playerLook, manager.gearPlayerLook, manager.gearPlayer, manager.gearPlayerSpeed) = (Make("Look"), Make("GearLook"), player, 3);
        (manager._obstaclePrefabs, manager.obstacleSpawnMin, manager.obstacleSpawnMax) = (new[] { Prefab("obstacle") }, 3, 5);
        (manager._presentPrefabs, manager.presentSpawnMin, manager.presentSpawnMax) = (new[] { Prefab("present") }, 2, 4);
        // The wiring above has to be done before this first step, which runs the scripts before
        // any contact.
        Engine.Run(0.1);
    }

    [Fact]
    public void PlayerEnteringTheTriggerStartsTheRunAndTheDistanceSetsTheSpeed()
    {
        BuildScene06();
        Assert.False(wind.activeSelf);
        // A single player contact starts the run: both looks hide, the tunnel, Fall and Wind
        // switch on, the trigger moves to (0, 20, 0) and the player takes gearPlayerSpeed, 3.
        Engine.Contact(trigger, player);
        Assert.False(manager.playerLook.activeSelf || manager.gearPlayerLook.activeSelf);
        Assert.True(firstTunnel.GetComponent<Move>().enabled && fall.enabled && wind.activeSelf);
        Assert.Equal(new Vector3(0, 20, 0), trigger.transform.localPosition);
        Assert.Equal(3, player.GetComponent<OVR_RB_Player>().m_speed);
        Assert.Equal(200, Camera.main.farClipPlane);
        Engine.Run(10.5);
        Assert.Equal(11, scores.score);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("obstacle"));
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("present"));

        // Each later contact sets the speed from the current score: 11 gives a time scale of 1.1,
        // 150 gives 2.5 with a spawn window of 2.5 to 5.5, and 301 gives 4 with a window of 1.5 to
        // 4.5.
        Engine.Contact(trigger, player);
        Assert.Equal(1.1f, Time.timeScale);
        scores.score = 150;
        Engine.Contact(trigger, player);
        Assert.Equal(2.5f, manager.Timescale);
        Assert.Equal((2.5f, 5.5f), (manager.obstacleSpawnMin, manager.obstacleSpawnMax));
        scores.score = 301;
        Engine.Contact(trigger, player);
        Assert.Equal(4, Time.timeScale);
        Assert.Equal((1.5f, 4.5f), (manager.obstacleSpawnMin, manager.obstacleSpawnMax));
    }

    [Fact]
    public void FallMakesARowOfPiecesEveryTenSecondsOnceEnabled()
    {
        BuildScene06();
        // Twenty seconds while Fall is still disabled must leave no pieces.
        Engine.Run(20);
        Assert.Empty(GameObject.FindGameObjectsWithTag("piece"));
        Engine.Contact(trigger, player);
        // The first row comes at 10 s after enabling: none at 9.9 s, all ten by 10.1 s.
        Engine.Run(9.9);
        Assert.Empty(GameObject.FindGameObjectsWithTag("piece"));
        Engine.Run(0.2);
        var row = GameObject.FindGameObjectsWithTag("piece");
        Assert.Equal(10, row.Length);
        // Relies on FindGameObjectsWithTag returning pieces in creation order; the pieces sit 20
        // apart along z, from 0 to 180.
        for (int i = 0; i < 10; i++) Assert.Equal(new Vector3(0, 0, 20 * i), row[i].transform.position);
        Engine.Run(10);
        var rows = GameObject.FindGameObjectsWithTag("piece");
        Assert.Equal(20, rows.Length);
        // The second row keeps the spacing instead of starting again at 0: piece 19 is at 20 × 19
        // = 380.
        Assert.Equal(new Vector3(0, 0, 380), rows[19].transform.position);
    }

    [Fact]
    public void ScoreManagerCountsAndSavesOnLeavingTheScene()
    {
        // The key names differ in case ("HighScore", "highPresentsScore") and have to match what
        // ScoreManager reads exactly.
        PlayerPrefs.SetInt("HighScore", 4);
        PlayerPrefs.SetInt("highPresentsScore", 9);
        var scores = Scores();
        scores.timertime = 2;
        Engine.Run(0.1);
        Assert.Equal("Max Distance: 4m", scores.highScoreText.text);
        Assert.Equal("9", scores.highPresentsScoreText.text);

        scores.StartScoring();
        Engine.Run(3.5);
        scores.AddScorePresent();
        // Saving happens when the scene is left, so the load and one more frame have to come
        // before the PlayerPrefs reads.
        UnityEngine.SceneManagement.SceneManager.LoadScene("GameOver");
        Engine.Run(0.02);

        Assert.Equal(6, PlayerPrefs.GetInt("LastScore", 0));
        // The last distance, 6, beats the stored 4 and replaces it, while 1 present does not beat
        // the stored 9.
        Assert.Equal(6, PlayerPrefs.GetInt("HighScore", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("presentsScore", 0));
        Assert.Equal(9, PlayerPrefs.GetInt("highPresentsScore", 0));
    }

    [Fact]
    public void DeathScriptHandlesObstaclesWooshesAndPresents()
    {
        var scores = Scores();
        var player = Make("Player", typeof(AudioSource), typeof(DeathScript));
        var death = player.GetComponent<DeathScript>();
        (death.ScoreManager, death.popAudio) = (scores.gameObject, Scene20.Clip("pop"));
        (death.wooshAudios, death.santaAudios) = (new[] { Scene20.Clip("woosh") }, new[] { Scene20.Clip("ho") });
        Engine.Run(0.1);

        // DeathScript is on the first object, so the woosh and present objects are the ones being
        // touched.
        Engine.Contact(player, Tagged(Make("Woosh"), "woosh"));
        Engine.Contact(player, Tagged(Make("Present"), "present"));
        Engine.Run(0.02);
        // The order matters: the woosh clip, then the present's voice clip and then its pop.
        Assert.Equal(new[] { "woosh", "ho", "pop" }, player.GetComponent<AudioSource>().played.ConvertAll(c => c.name));
        Assert.Equal(1, scores.presentsScore);
        Assert.Null(GameObject.Find("Present"));

        Time.timeScale = 3;
        Engine.Contact(player, Tagged(Make("Obstacle"), "obstacle"));
        // The time scale drops back to 1 at the moment of contact, but the GameOver scene loads
        // only after the next frame.
        Assert.Equal(1, Time.timeScale);
        Engine.Run(0.02);
        Assert.Equal("GameOver", Engine.loadedScene);
    }

    [Fact]
    public void GameOverShowsTheDistanceAndReloadsOnAContact()
    {
        PlayerPrefs.SetInt("LastScore", 42);
        var over = Make("GameOver", typeof(GameOver)).GetComponent<GameOver>();
        (over.lastScoreText, over.reloadTime) = (Make("Text").AddComponent<TextMesh>(), 2);
        Engine.Run(0.1);
        Assert.Equal("Distance:42m", over.lastScoreText.text);
        // Any object triggers the reload; "Hand" has no tag.
        Engine.Contact(over.gameObject, Make("Hand"));
        Engine.Run(1.9);
        // reloadTime is 2, so after 1.9 s nothing has loaded yet and after 2.1 s Scene_06 has.
        Assert.Null(Engine.loadedScene);
        Engine.Run(0.2);
        Assert.Equal("Scene_06", Engine.loadedScene);
    }

    [Fact]
    public void TunnelSpawnAndMoveKeepTheTunnelsComing()
    {
        var tunnel = Prefab("tunnel");
        var move = tunnel.AddComponent<Move>();
        (move.speed, move.destroyTime) = (10, 3);
        var spawner = Make("Spawner", typeof(TunnelSpawn));
        spawner.GetComponent<TunnelSpawn>()._tunnelPrefabs = new[] { tunnel };
        // An untagged object spawns nothing; only a tunnel clone does.
        Engine.Contact(spawner, Make("Other"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("tunnel"));
        Engine.Contact(spawner, Object.Instantiate(tunnel));
        // Index 1 is the newly spawned tunnel, because the clone that touched the spawner was
        // found first.
        var next = GameObject.FindGameObjectsWithTag("tunnel")[1];
        Assert.Equal(new Vector3(0, -20, 0), next.transform.position);
        Engine.Run(1);
        // At speed 10 the tunnel rises from y −20 to −10 in one second.
        Assert.Equal(new Vector3(0, -10, 0), next.transform.position);
        Engine.Run(2.1);
        // destroyTime 3 removes both tunnels by 3.1 s.
        Assert.Empty(GameObject.FindGameObjectsWithTag("tunnel"));
    }
}
