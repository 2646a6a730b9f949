using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh, as the example does, drives it with the example's commands
/// and reads what the example's status line shows.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        StaticVariables.speed = 0.04f;
        StaticVariables.switchPlatform = false;
        StaticVariables.switchCamera = false;
        StaticVariables.isMuted = false;
        StaticVariables.isPaused = false;
        StaticVariables.resumeClicked = false;
        StaticVariables.mutedPause = false;
        StaticVariables.pauseMusic = false;
        StaticVariables.switchPlatformAndroid = false;
        StaticVariables.switchCameraAndroid = false;
        StaticVariables.pauseAndroid = false;
        Random.InitState(1);
    }

    protected static void Play(bool handheld = false)
    {
        Program.Start(handheld);
        Run("click PlayNowButton");
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Assert.Null(Program.Command(command));
        }
    }

    /// <summary>
    /// One part of the status line, such as "screens" or "playing".
    /// </summary>
    protected static string Seen(string part)
    {
        return Program.Status().Split(" | ").Single(p => p.StartsWith(part + ": ")).Substring(part.Length + 2);
    }

    protected static Transform Player => GameObject.Find("Player").transform;

    protected static string PlayerColour => Player.GetComponent<Renderer>().material.name;

    /// <summary>
    /// Puts a copy of a spawner's prefab where the player is, as a spawner would, and runs a frame.
    /// </summary>
    protected static void Touch(string tag, string colour = "Green")
    {
        GameObject prefab = tag == "Obstacle" ? Object.FindObjectsOfType<RandomObstacles>()[0].obstaclePrefab
            : tag == "ScoreCollectible" ? Object.FindObjectsOfType<RandomScoreCollectible>()[0].scorePrefab
            : Object.FindObjectsOfType<RandomHPCollectible>()[0].healthPrefab;
        GameObject item = Object.Instantiate(prefab, Player.position, Quaternion.identity);
        item.GetComponent<Renderer>().material = Resources.Load("Materials/" + colour) as Material;
        Run("frames 1");
    }

    protected static void GameOver()
    {
        for (int hit = 0; hit < 4; hit++)
        {
            Touch("Obstacle");
        }
    }
}
