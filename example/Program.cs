// The start: builds scene Scene_20 on the engine stand-in, starts a run as the start screen does and
// plays it, sending the contacts that the physics would: each tunnel reaching the GameManager, the
// Player taking a perk, then the Player hitting an obstacle. The scores stay in PlayerPrefs.txt, so
// a second start shows this run's scores as last and high.
using System;
using System.Collections.Generic;
using UnityEngine;

static class Program
{
    static void Main()
    {
        var scene = new Scene20();
        var score = scene.scoreManager.GetComponent<ScoreManagerv2>();
        var levels = scene.levelManager.GetComponent<LevelManager>();
        Engine.Run(0.1);
        Console.WriteLine("Saved scores shown: high " + score.highScoreText.text + " (level " + score.highLevelText.text
            + "), last " + score.lastScoreText.text + " (level " + score.lastLevelText.text + ")");
        scene.game.StartGame();

        var reached = new HashSet<GameObject>();
        bool perkTaken = false, hit = false;
        for (int second = 1; Engine.loadedScene == null && second < 120; second++)
        {
            Engine.Run(1);
            foreach (var tag in new[] { "tunnel1", "tunnel2", "tunnel3", "tunnel4" })
                foreach (var tunnel in GameObject.FindGameObjectsWithTag(tag))
                    if (tunnel.transform.position.z <= scene.gameManager.transform.position.z && reached.Add(tunnel))
                        Engine.Contact(scene.gameManager, tunnel);
            if (second >= 12 && !perkTaken && GameObject.FindWithTag("perk") is GameObject perk)
            {
                Console.WriteLine("The Player takes " + perk.name);
                Engine.Contact(scene.player, perk);
                perkTaken = true;
            }
            if (second >= 40 && !hit && GameObject.FindWithTag("obstacle") is GameObject obstacle)
            {
                Console.WriteLine("The Player hits " + obstacle.name);
                Engine.Contact(scene.player, obstacle);
                hit = true;
            }
            if (second % 5 == 0)
                Console.WriteLine($"--- {second} s: levelTotal {levels.levelTotal}, gameSpeed {scene.game.gameSpeed:F1}, "
                    + $"distance {score.score}m, fog {RenderSettings.fogColor}");
        }
        Console.WriteLine("Scene loaded: " + Engine.loadedScene);
        foreach (var key in new[] { "LastScore", "HighScore", "LastLevel", "HighLevel" })
            Console.WriteLine("PlayerPrefs " + key + " = " + PlayerPrefs.GetInt(key, 0));
    }
}
