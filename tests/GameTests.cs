/*
 * Drives the main game through a Scene20 built as in the scene and reads back GameManager flags
 * and speeds, spawned objects by tag, fog and material colours, played clips, PlayerPrefs and the
 * scene that loads. Most tests go through Started, which runs 0.1 s and then calls StartGame, so
 * every later time counts from that call. Perk and obstacle prefabs are cloned with Spawn and
 * touched against the player to fire their effects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Scene Scene_20, the main game, as the example builds it.</summary>
public class GameTests : EngineTest
{
    /// <summary>
    /// With autoStart the scene starts the run by itself, so StartGame is called only when
    /// autoStart is off, never twice.
    /// </summary>
    static Scene20 Started(bool autoStart = false)
    {
        var s = new Scene20(autoStart);
        Engine.Run(0.1);
        if (!autoStart) s.game.StartGame();
        return s;
    }

    /// <summary>
    /// Runs one 0.02 s step before returning, so the clone has been through a frame before a test
    /// touches it.
    /// </summary>
    static GameObject Spawn(GameObject prefab)
    {
        var g = Object.Instantiate(prefab);
        Engine.Run(0.02);
        return g;
    }

    static AudioSource Sound(GameObject g) => g.GetComponent<AudioSource>();

    [Fact]
    public void StartGameStartsTheRun()
    {
        var s = Started();
        Engine.Run(8.5);
        // The first tunnel started at z 50 and, at game speed 10, covers 10 × 8.5 = 85, so it ends
        // near −35.
        Assert.Equal(new Vector3(0, 20, 0), s.gameManager.transform.localPosition);
        Assert.Equal(50 - 85, s.firstTunnel.transform.position.z, 1);
        Assert.Equal(2, s.player.GetComponent<OVR_RB_Player>().m_speed);
        Assert.Equal(9, s.scoreManager.GetComponent<ScoreManagerv2>().score);
        Assert.True(s.game.level1);
        Assert.Equal(1, s.levelManager.GetComponent<LevelManager>().levelTotal);
        foreach (var tag in new[] { "obstacle", "collectible", "perk" })
            Assert.NotEmpty(GameObject.FindGameObjectsWithTag(tag));
        // Engine.errors collects errors logged while running and must stay empty.
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void AutoStartStartsTheRunAndSpawnsOnlyWhatItsFlagsAllow()
    {
        var s = new Scene20(true);
        s.game.obstacles = s.game.perks = false;
        // The flags are cleared before the first step, so they are already off when the auto start
        // begins spawning.
        Engine.Run(9);
        Assert.True(s.game.level1);
        Assert.True(s.firstTunnel.GetComponent<Movev2>().enabled);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("collectible"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("obstacle"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("perk"));
    }

    [Fact]
    public void TunnelContactsSpawnTheStreamAndANewTagSpeedsUpAndColoursTheFog()
    {
        var s = Started();
        // The GameManager's contact with a tunnel spawns the next tunnel 100 ahead and a door at
        // −50, and raises the game speed from 10 to 12.
        Engine.Contact(s.gameManager, s.firstTunnel);
        var next = GameObject.Find("Tunnel_L1(Clone)");
        Assert.Equal(new Vector3(0, 0, 100), next.transform.position);
        Assert.Equal(new Vector3(0, 0, -50), GameObject.Find("Door(Clone)").transform.position);
        Assert.Equal(12, s.game.gameSpeed);

        // A tunnel with the same tag as the last one adds another tunnel1 but no door and no
        // speed.
        Engine.Contact(s.gameManager, next);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("tunnel1").Length);
        Assert.Single(GameObject.FindGameObjectsWithTag("door"));
        Assert.Equal(12, s.game.gameSpeed);

        // Thirty seconds moves the level on to 4, so the next contact spawns a tunnel4, adds a
        // second door and sets the fog and camera background to the same colour.
        Engine.Run(30);
        var levels = s.levelManager.GetComponent<LevelManager>();
        Assert.Equal(levels.Level1, RenderSettings.fogColor);
        Assert.Equal(RenderSettings.fogColor, s.camera.GetComponent<Camera>().backgroundColor);
        Assert.True(s.game.level4);
        Engine.Contact(s.gameManager, next);
        Assert.Single(GameObject.FindGameObjectsWithTag("tunnel4"));
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("door").Length);
    }

    [Fact]
    public void LevelsFollowEachOtherAndTheFirstCycleNarrowsTheObstacleWindow()
    {
        var s = Started();
        var levels = s.levelManager.GetComponent<LevelManager>();
        Engine.Run(10.05);
        // Levels change every 10 s; the first change, to level 2, lowers obstacleSpawnMin to 2.5.
        Assert.True(s.game.level2 && !s.game.level1);
        Assert.Equal(2.5f, s.game.obstacleSpawnMin);
        Engine.Run(30);
        Assert.True(s.game.level1 && !s.game.level4);
        // After 40 s the levels have cycled 1, 2, 3, 4 and back to 1; levelTotal counts every
        // change, so it reaches 5, and levelScore follows it.
        Assert.Equal(5, levels.levelTotal);
        Assert.Equal(5, s.scoreManager.GetComponent<ScoreManagerv2>().levelScore);
        Engine.Run(10);
        Assert.True(s.game.level2);
        // On the second cycle level 2 narrows the obstacle window further, to 1.5 to 3.5.
        Assert.Equal(1.5f, s.game.obstacleSpawnMin);
        Assert.Equal(3.5f, s.game.obstacleSpawnMax);

        var display = Make("LevelDisplay").AddComponent<TextMesh>();
        display.gameObject.AddComponent<LevelDisplay>().levelDisplay = display;
        Engine.Run(0.02);
        // By 50 s levelTotal is 6, which LevelDisplay shows as text.
        Assert.Equal("6", display.text);
    }

    [Fact]
    public void SpawnsLandInTheirRangesAndMoveAtTheCurrentSpeed()
    {
        var s = new Scene20();
        // With speed 0 set before the first step nothing moves, so every spawn stays where it was
        // placed and its range can be checked.
        s.game.gameSpeed = 0;
        Engine.Run(0.1);
        s.game.StartGame();
        Engine.Run(40);
        foreach (var (tag, min, max) in new[] { ("obstacle", -20, 19), ("collectible", 0, 9), ("perk", -10, 9) })
            foreach (var p in GameObject.FindGameObjectsWithTag(tag).Select(g => g.transform.position))
            {
                Assert.InRange(p.x, min, max);
                Assert.InRange(p.y, min, max);
                // x has to be a whole number; z is always 100.
                Assert.Equal(p.x, (int)p.x);
                Assert.Equal(100, p.z);
            }

        var obstacle = GameObject.FindWithTag("obstacle").transform;
        var present = GameObject.FindWithTag("collectible").transform;
        Vector3 o = obstacle.position, c = present.position;
        s.game.gameSpeed = 10;
        Engine.Run(1);
        // At game speed 10 an obstacle covers 14.7 in one second and a collectible 9.8, so
        // obstacles move faster than collectibles.
        Assert.Equal(14.7f, (obstacle.position - o).magnitude, 3);
        Assert.Equal(9.8f, (present.position - c).magnitude, 3);
    }

    [Fact]
    public void NoObstaclesPerkClearsObstaclesForTenSeconds()
    {
        var s = Started();
        Engine.Run(6);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("obstacle"));
        Engine.Contact(s.player, Spawn(s.game._perkPrefabs[0]));
        Engine.Run(0.02);
        // The perk clears the obstacles already in the scene by the next frame and turns the
        // emission white.
        Assert.Empty(GameObject.FindGameObjectsWithTag("obstacle"));
        Assert.Equal(Color.white, s.mainColour.GetColor("_EmissionColor"));
        Engine.Run(9.8);
        Assert.Empty(GameObject.FindGameObjectsWithTag("obstacle"));
        Engine.Run(0.2);
        Assert.Equal(Color.black, s.mainColour.GetColor("_EmissionColor"));
        // The perk clip has been heard twice by the time the window ends at 10 s and the emission
        // is back to black.
        Assert.Equal(2, Sound(s.gameManager).played.Count(c => c == s.game.perkNoObstacles));
        Engine.Run(6);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("obstacle"));

        // A second perk within the window starts the 10 s again; spawning stays off when it is off.
        s.game.obstacles = false;
        // The second contact comes 5 s into the first window, so at 14.8 s the emission is still
        // white.
        Engine.Contact(s.player, Spawn(s.game._perkPrefabs[0]));
        Engine.Run(5);
        Engine.Contact(s.player, Spawn(s.game._perkPrefabs[0]));
        Engine.Run(9.8);
        Assert.Equal(Color.white, s.mainColour.GetColor("_EmissionColor"));
        Engine.Run(6);
        Assert.Empty(GameObject.FindGameObjectsWithTag("obstacle"));
    }

    [Fact]
    public void SlowMotionPerkRestoresTheSpeedsThatItSaved()
    {
        var s = Started();
        s.game.gameSpeed = 14;
        Engine.Contact(s.player, Spawn(s.game._perkPrefabs[1]));
        // Slow motion raises both gameSpeed and cogSpeed to 20 and drops the clock's pitch to 0.7.
        Assert.Equal(20, s.game.gameSpeed);
        Assert.Equal(20, s.game.cogSpeed);
        Assert.Equal(0.7f, Sound(s.clock).pitch);
        // A tunnel contact during slow motion still adds 2, to 22.
        Engine.Contact(s.gameManager, s.firstTunnel);
        Engine.Run(9.6);
        Assert.Equal(22, s.game.gameSpeed);
        Assert.Equal(new[] { s.game.slomo_In, s.game.slomo_Out }, Sound(s.gameManager).played);
        Engine.Run(0.5);
        // After 10.1 s the speeds saved at the start return, 14 and 10, so the 2 added during slow
        // motion is lost.
        Assert.Equal(14, s.game.gameSpeed);
        Assert.Equal(10, s.game.cogSpeed);
        Assert.Equal(1, Sound(s.clock).pitch);

        // A second perk during slow motion starts the 10 s again and keeps the speeds saved first.
        Engine.Contact(s.player, Spawn(s.game._perkPrefabs[1]));
        Engine.Run(5);
        Engine.Contact(s.player, Spawn(s.game._perkPrefabs[1]));
        Engine.Run(9.8);
        // The second perk sets 20 again, and the restore still gives 14, not the 20 that held when
        // the second perk hit.
        Assert.Equal(20, s.game.gameSpeed);
        Engine.Run(0.3);
        Assert.Equal(14, s.game.gameSpeed);
        Assert.Equal(10, s.game.cogSpeed);
    }

    [Fact]
    public void HittingAnObstacleEndsTheRunAndKeepsABetterHighScore()
    {
        PlayerPrefs.SetInt("HighScore", 1000);
        PlayerPrefs.SetInt("HighLevel", 1);
        var s = Started();
        Engine.Run(11);
        var obstacle = Spawn(s.game._obstaclePrefabs[0]);
        Engine.Contact(s.player, obstacle);
        Engine.Run(1);
        // One second after impact the speeds have fallen but not yet to zero, while the fog, the
        // copy, the volumes and the player's speed have already changed.
        Assert.True(s.game.gameSpeed < 11 && s.game.cogSpeed < 9);
        Assert.Single(Sound(s.gameManager).played, c => c == s.game.impact);
        Assert.Equal(Color.gray, RenderSettings.fogColor);
        Assert.True(s.gameOverCopy.activeSelf);
        Assert.True(Sound(s.music).volume < 1 && Sound(s.clock).volume < 1);
        Assert.Equal(0, s.player.GetComponent<OVR_RB_Player>().m_speed);
        Assert.Null(Engine.loadedScene);
        Engine.Run(2.1);
        // The retry scene loads between 3 and 3.1 s after impact.
        Assert.Equal("Scene_20_retry", Engine.loadedScene);
        Assert.Equal(12, PlayerPrefs.GetInt("LastScore", 0));
        // A distance of 12 does not beat the stored 1000, but level 2 beats the stored level 1, so
        // both level keys end at 2.
        Assert.Equal(1000, PlayerPrefs.GetInt("HighScore", 0));
        Assert.Equal(2, PlayerPrefs.GetInt("LastLevel", 0));
        Assert.Equal(2, PlayerPrefs.GetInt("HighLevel", 0));
    }

    [Fact]
    public void ContactsFromOtherThanThePlayerChangeNothing()
    {
        var s = Started();
        var tunnel = s.firstTunnel;
        foreach (var prefab in s.game._perkPrefabs.Append(s.game._obstaclePrefabs[0]))
            Engine.Contact(tunnel, Spawn(prefab));
        Engine.Run(1);
        Assert.Equal(10, s.game.gameSpeed);
        Assert.False(s.game.GameOver);
        Assert.Empty(Sound(s.gameManager).played);
    }

    [Fact]
    public void ScoreManagerShowsTheSavedScoresUnlessAskedToDeleteThem()
    {
        PlayerPrefs.SetInt("HighScore", 50);
        PlayerPrefs.SetInt("LastScore", 20);
        PlayerPrefs.SetInt("HighLevel", 4);
        PlayerPrefs.SetInt("LastLevel", 2);
        var score = new Scene20().scoreManager.GetComponent<ScoreManagerv2>();
        Engine.Run(0.02);
        Assert.Equal(new[] { "50m", "20m", "4", "2" },
            new[] { score.highScoreText, score.lastScoreText, score.highLevelText, score.lastLevelText }.Select(t => t.text));

        // Rebuilds the scene on the same PlayerPrefs file; deletePlayerPrefs is set before the
        // first step, so the values saved above are shown as zeros.
        Engine.Reset();
        score = new Scene20().scoreManager.GetComponent<ScoreManagerv2>();
        score.deletePlayerPrefs = true;
        Engine.Run(0.02);
        Assert.Equal("0m", score.highScoreText.text);
        Assert.Equal("0", score.lastLevelText.text);
    }
}
