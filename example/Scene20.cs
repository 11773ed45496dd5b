// The host's part of scene Scene_20, the main game: builds it from the game's classes as the scene
// holds them. Placeholder objects stand for art and sound; no scene file exists.
using System;
using UnityEngine;
using UnityEngine.UI;

public class Scene20
{
    public readonly GameObject player, camera, levelManager, scoreManager, music, clock, gameOverCopy, firstTunnel, gameManager;
    public readonly GameManagerv3 game;
    public readonly Material mainColour = new Material { name = "mainColour" };

    public static GameObject Make(string name, params Type[] scripts)
    {
        var g = new GameObject(name);
        foreach (var t in scripts) g.AddComponent(t);
        return g;
    }

    static GameObject Prefab(string name, string tag, params Type[] scripts)
    {
        var p = Engine.Prefab(name);
        p.tag = tag;
        foreach (var t in scripts) p.AddComponent(t);
        return p;
    }

    public static GameObject Marker(string name, Vector3 position, Transform parent = null)
    {
        var g = Make(name);
        g.transform.parent = parent;
        g.transform.localPosition = position;
        return g;
    }

    public static AudioClip Clip(string name) => new AudioClip { name = name };

    static Text Text(Transform parent, string name) => Marker(name, Vector3.zero, parent).AddComponent<Text>();

    /// <summary>LevelManager and ScoreManager come before GameManager, so that they have started
    /// when autoStart starts the run from GameManagerv3.Start.</summary>
    public Scene20(bool autoStart = false)
    {
        player = Make("Player", typeof(OVR_RB_Player));
        player.tag = "Player";
        camera = Marker("Main Camera", Vector3.zero, player.transform);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraColour>();

        levelManager = Make("LevelManager", typeof(LevelManager));
        var levels = levelManager.GetComponent<LevelManager>();
        levels.mainColour = mainColour;
        levels.morph = new Material { name = "morph" };
        levels.Level1 = new Color(0.9f, 0.3f, 0.2f);
        levels.Level2 = new Color(0.2f, 0.7f, 0.3f);
        levels.Level3 = new Color(0.2f, 0.3f, 0.9f);
        levels.Level4 = new Color(0.8f, 0.7f, 0.1f);

        scoreManager = Make("ScoreManager", typeof(ScoreManagerv2));
        var score = scoreManager.GetComponent<ScoreManagerv2>();
        score.lastScoreText = Text(scoreManager.transform, "LastScore");
        score.highScoreText = Text(scoreManager.transform, "HighScore");
        score.lastLevelText = Text(scoreManager.transform, "LastLevel");
        score.highLevelText = Text(scoreManager.transform, "HighLevel");

        music = Make("Music", typeof(AudioSource), typeof(Random_Music));
        music.GetComponent<Random_Music>().musicAudios = new[] { Clip("music_1"), Clip("music_2") };
        clock = Make("Clock", typeof(AudioSource));
        gameOverCopy = Make("GameOverCopy");
        gameOverCopy.SetActive(false);
        firstTunnel = Marker("Tunnel", new Vector3(0, 0, 50));
        firstTunnel.tag = "tunnel1";
        firstTunnel.AddComponent<Movev2>().enabled = false;

        var door = Prefab("Door", "door", typeof(Movev2), typeof(OpenDoorv2));
        var doors = door.GetComponent<OpenDoorv2>();
        doors.leftDoor = Marker("Left", new Vector3(-5, 0, 0), door.transform);
        doors.rightDoor = Marker("Right", new Vector3(5, 0, 0), door.transform);
        doors.leftPosition = Marker("LeftOpen", new Vector3(-15, 0, 0), door.transform);
        doors.rightPosition = Marker("RightOpen", new Vector3(15, 0, 0), door.transform);

        gameManager = Make("GameManager", typeof(AudioSource), typeof(GameManagerv3));
        game = gameManager.GetComponent<GameManagerv3>();
        game.autoStart = autoStart;
        game.levelTime = 10;
        game.obstacles = game.collectibles = game.perks = true;
        game.playerCamera = camera;
        game.Player = player;
        game.GameOverCopy = gameOverCopy;
        game.PlayerSpeed = 2;
        game.LevelManager = levelManager;
        game.ScoreManager = scoreManager;
        game.mainColour = mainColour;
        game.mainColour_T = new Material { name = "mainColour_T" };
        game.gameSpeed = 10;
        game.cogSpeed = 10;
        game.firstTunnel = firstTunnel;
        game.spawnPositionStart = Marker("SpawnPosition", new Vector3(0, 0, 100));
        game.targetPositionEnd = Marker("TargetPosition", new Vector3(0, 0, -100));
        game.slomo_In = Clip("slomo_in");
        game.slomo_Out = Clip("slomo_out");
        game.impact = Clip("impact");
        game.perkNoObstacles = Clip("perk_noObstacles");
        game.clock = clock;
        game.music = music;
        game._tunnelPrefabsL1 = new[] { Prefab("Tunnel_L1", "tunnel1", typeof(Movev2), typeof(rotate_flow_B)) };
        game._tunnelPrefabsL2 = new[] { Prefab("Tunnel_L2", "tunnel2", typeof(Movev2), typeof(rotate_flow_T)) };
        game._tunnelPrefabsL3 = new[] { Prefab("Tunnel_L3", "tunnel3", typeof(Movev2), typeof(rotate_in_L)) };
        game._tunnelPrefabsL4 = new[] { Prefab("Tunnel_L4", "tunnel4", typeof(Movev2), typeof(rotate_in_R)) };
        game._doorPrefab = door;
        var cog = Prefab("Cog", "obstacle", typeof(Movev2_obstacles), typeof(rotate), typeof(GameOverV2));
        cog.GetComponent<rotate>().forward = true;
        game._obstaclePrefabs = new[] { cog, Prefab("Blade", "obstacle", typeof(Movev2_obstacles), typeof(rotate_in_R_testBig), typeof(GameOverV2)) };
        game.obstacleSpawnMin = 3;
        game.obstacleSpawnMax = 5;
        game._collectiblePrefabs = new[] { Prefab("Present", "collectible", typeof(Movev2)) };
        game.collectibleSpawnMin = 2;
        game.collectibleSpawnMax = 4;
        game._perkPrefabs = new[] { Prefab("Perk_NoObstacles", "perk", typeof(Movev2), typeof(perk_noObst)),
                                    Prefab("Perk_SlowMo", "perk", typeof(Movev2), typeof(perk_sloMo)) };
        game.perkSpawnMin = 5;
        game.perkSpawnMax = 8;
    }
}
