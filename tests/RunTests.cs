/*
 * xUnit tests that drive the game only through the GameTest helpers. Play starts a run, optionally
 * as a handheld. Run feeds scripted commands such as frames, key, hold, tilt and click. Touch
 * makes the player meet an item by tag, and Seen returns a text snapshot of cameras, labels,
 * scenes, sounds and counts. Each test starts with Play or Program.Start and checks Player,
 * PlayerColour and Seen, covering speed, steering limits, track and camera switches, colour rolls,
 * spawning, score, health, game over, pausing and handheld controls.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
    [Fact]
    public void PlayerRunsFasterAndSteersWithinTheTrack()
    {
        Play();
        float start = Player.position.x;
        Run("frames 10");
        float first = Player.position.x;
        Run("frames 10");
        // The player runs toward negative x, and the second ten-frame stretch must be longer than
        // the first. For example, if start is 0 and first is -1, the player must be past -2 after
        // the next ten frames.
        Assert.True(Player.position.x - first < first - start && first < start);

        Run("hold LeftArrow 30");
        // Thirty frames of LeftArrow pin z at the left edge of -12, so steering is clamped there.
        Assert.Equal(-12f, Player.position.z);
        // Off a handheld, tilt is ignored, and pressing A at the edge cannot push z past -12.
        Run("hold A 5", "tilt 1 5");
        Assert.Equal(-12f, Player.position.z);
        // Four frames of D move z from -12 to -10, which is 0.5 per frame.
        Run("hold D 4");
        Assert.Equal(-10f, Player.position.z);
        Run("hold RightArrow 60");
        Assert.Equal(12f, Player.position.z);

        // On a handheld, tilt steers the player. The range allows a small overshoot past -12, and
        // the later check expects a tilt of 0.5 over ten frames to bring z back about 1.2 to 1.5
        // units.
        Play(handheld: true);
        Run("hold LeftArrow 5", "tilt -1 60");
        Assert.InRange(Player.position.z, -12.3f, -12f);
        Run("tilt 0.5 10");
        Assert.InRange(Player.position.z, -10.8f, -10.5f);
    }

    [Fact]
    public void SpaceAndTheSwitchButtonChangeTrackAndCamera()
    {
        Play();
        // Both the key and the button run in the same loop, so they must behave identically. Each
        // press flips y between 1 and 14 and swaps the camera.
        foreach (string press in new[] { "key Space", "click SwitchPlatformMethod" })
        {
            Run(press, "frames 1");
            Assert.Equal(14f, Player.position.y);
            Assert.Equal("FlippedCamera", Seen("cameras"));
            Run(press, "frames 1");
            Assert.Equal(1f, Player.position.y);
            Assert.Equal("MainCamera", Seen("cameras"));
        }
    }

    [Fact]
    public void CAndTheCameraButtonToggleTheSideCameraAndMoveTheLabels()
    {
        Play();
        foreach (string press in new[] { "key C", "click SwitchCameraMethod" })
        {
            Run(press);
            Assert.Equal("SideCamera", Seen("cameras"));
            // With the side camera, both labels sit 240 units lower than with the main camera.
            Assert.Equal("\"Score: 0\" at (-335.00, -110.00, 0.00), \"Health_Points: 3\" at (-285.00, -140.00, 0.00)", Seen("texts"));
            Run(press);
            Assert.Equal("MainCamera", Seen("cameras"));
            Assert.Equal("\"Score: 0\" at (-335.00, 130.00, 0.00), \"Health_Points: 3\" at (-285.00, 100.00, 0.00)", Seen("texts"));
        }
    }

    [Fact]
    public void ColourIsRolledEveryFifteenSecondsWithItsSoundAndAtOnceByR()
    {
        // Seeding Unity's Random makes the colour rolls repeatable.
        Random.InitState(7);
        Play();
        string[] colours = { "Red", "Green", "Blue" };
        string colour = PlayerColour;
        Assert.Contains(colour, colours);
        // The roll must fall within the four frames after frame 748, which brackets the
        // fifteen-second mark in the test name. It plays its sound and always changes the colour.
        Run("frames 748");
        Assert.DoesNotContain("change colour", Seen("playing"));
        Run("frames 4");
        Assert.Contains("change colour", Seen("playing"));
        Assert.NotEqual(colour, PlayerColour);
        colour = PlayerColour;
        // R rerolls at once and must also give a different colour.
        Run("key R");
        Assert.Contains(PlayerColour, colours);
        Assert.NotEqual(colour, PlayerColour);
    }

    [Fact]
    public void SpawnersPlaceThingsAheadOnBothTracksAndFurtherAtHigherSpeed()
    {
        Play();
        // Nothing spawns for 198 frames. On frame 199, obstacles, score items and health items
        // appear 29 to 90 units ahead, on both tracks at y 1 and 14.
        Run("frames 198");
        Assert.Equal("0", Seen("obstacles"));
        Run("frames 1");
        Assert.Equal("2", Seen("obstacles"));
        Assert.Equal("6", Seen("score items"));
        Assert.Equal("2", Seen("health items"));
        GameObject[] placed = GameObject.FindGameObjectsWithTag("Obstacle").Concat(GameObject.FindGameObjectsWithTag("ScoreCollectible")).Concat(GameObject.FindGameObjectsWithTag("HealthCollectible")).ToArray();
        Assert.All(placed, o => Assert.InRange(Player.position.x - o.transform.position.x, 29f, 90f));
        Assert.Equal(new[] { 1f, 14f }, placed.Select(o => o.transform.position.y).Distinct().OrderBy(y => y));

        // Five Q presses raise the speed. The next spawn 196 frames later must place its obstacles
        // over 95 units ahead, and the check passes over the first two found.
        Run("key Q", "key Q", "key Q", "key Q", "key Q", "frames 196");
        Assert.Equal("4", Seen("obstacles"));
        Assert.All(GameObject.FindGameObjectsWithTag("Obstacle").Skip(2), o => Assert.True(Player.position.x - o.transform.position.x > 95f));
    }

    [Fact]
    public void ScoreItemsFollowTheColourRuleOfEachTrackAndRaiseTheSpeed()
    {
        Play();
        string own = PlayerColour;
        // Either of the two colours works here as long as it differs from the player's own.
        string other = own == "Red" ? "Blue" : "Red";
        // On the lower track, the player's own colour adds 10 and any other colour takes 5.
        Touch("ScoreCollectible", own);
        Assert.StartsWith("\"Score: 10\"", Seen("texts"));
        Assert.Contains("score up", Seen("playing"));
        Touch("ScoreCollectible", other);
        Assert.StartsWith("\"Score: 5\"", Seen("texts"));
        // After switching to the upper track the rule is inverted, so the own colour takes 5,
        // giving 0, and the other colour adds 10.
        Run("key Space");
        Touch("ScoreCollectible", own);
        Assert.StartsWith("\"Score: 0\"", Seen("texts"));
        // Five items bring the score to 50, raising the speed to 0.08, and every touched item is
        // removed.
        for (int i = 0; i < 5; i++)
        {
            Touch("ScoreCollectible", other);
        }
        Assert.StartsWith("\"Score: 50\"", Seen("texts"));
        Assert.Equal("0.08", Seen("speed"));
        Assert.Equal("0", Seen("score items"));
        Run("key Space");
        // Four own-colour items on the lower track reach 90, which leaves the speed unchanged. The
        // fifth reaches 100 and raises the speed to 0.12.
        for (int i = 0; i < 4; i++)
        {
            Touch("ScoreCollectible", own);
        }
        Assert.Equal("0.08", Seen("speed"));
        Touch("ScoreCollectible", own);
        Assert.StartsWith("\"Score: 100\"", Seen("texts"));
        Assert.Equal("0.12", Seen("speed"));
    }

    [Fact]
    public void HealthItemsAndEGiveHealthUpToThree()
    {
        Play();
        // Health never rises above 3, whether from E or from health items.
        Run("key E");
        Assert.Contains("\"Health_Points: 3\"", Seen("texts"));
        Touch("Obstacle");
        Run("key E");
        Assert.Contains("\"Health_Points: 3\"", Seen("texts"));
        Touch("Obstacle");
        Touch("HealthCollectible");
        Assert.Contains("\"Health_Points: 3\"", Seen("texts"));
        Assert.Contains("health up", Seen("playing"));
        Touch("HealthCollectible");
        Assert.Contains("\"Health_Points: 3\"", Seen("texts"));
        Assert.Equal("0", Seen("health items"));
    }

    [Fact]
    public void ObstaclesCostHealthUntilTheGameIsOverWithItsSoundUnlessMuted()
    {
        Play();
        // Three hits take health from 3 to 0 without ending the game. The fourth hit, taken at 0
        // health, opens the game-over screen.
        for (int hit = 0; hit < 3; hit++)
        {
            Touch("Obstacle");
        }
        Assert.Contains("\"Health_Points: 0\"", Seen("texts"));
        Assert.Contains("health or score down", Seen("playing"));
        Assert.Equal("0", Seen("obstacles"));
        Touch("Obstacle");
        Assert.Equal("GameOverMenu", Seen("scenes"));
        Assert.Equal("GameOver", Seen("screens"));
        Assert.Equal("game over", Seen("playing"));

        // This path starts from the menu, mutes the sound, then plays. Game over must then play no
        // sound.
        Program.Start(false);
        Run("click MuteButton", "click PlayNowButton");
        GameOver();
        Assert.Equal("GameOverMenu", Seen("scenes"));
        Assert.Equal("-", Seen("playing"));
    }

    [Fact]
    public void QGivesScoreWithTheSameThresholds()
    {
        Play();
        // Q presses give score with the same thresholds as score items: 50 points gives 0.08, 90
        // points keeps it, and 100 points gives 0.12.
        Run("key Q", "key Q", "key Q", "key Q", "key Q");
        Assert.StartsWith("\"Score: 50\"", Seen("texts"));
        Assert.Equal("0.08", Seen("speed"));
        Run("key Q", "key Q", "key Q", "key Q");
        Assert.Equal("0.08", Seen("speed"));
        Run("key Q");
        Assert.Equal("0.12", Seen("speed"));
    }

    [Fact]
    public void EscapeAndThePauseButtonPauseAndEscapeResumes()
    {
        Play();
        foreach (string press in new[] { "key Escape", "click PauseMethod" })
        {
            Run(press);
            Vector3 player = Player.position;
            Vector3 plane = GameObject.Find("Plane").transform.position;
            // While paused, time scale is 0, and neither 300 frames nor held steering move the
            // player or the plane.
            Run("frames 300", "hold LeftArrow 10");
            Assert.Equal(player, Player.position);
            Assert.Equal(plane, GameObject.Find("Plane").transform.position);
            Assert.Equal("Game, PauseMenu", Seen("scenes"));
            Assert.Equal("PauseMenuScreen", Seen("screens"));
            Assert.Equal("pause music", Seen("playing"));
            Assert.Equal("0", Seen("timeScale"));
            Assert.Equal("0", Seen("obstacles"));
            Run("key Escape");
            Assert.Equal("Game", Seen("scenes"));
            Assert.Equal("gameplay", Seen("playing"));
            Assert.Equal("1", Seen("timeScale"));
        }
    }

    [Fact]
    public void OnScreenButtonsShowOnlyOnAHandheld()
    {
        // Only a handheld shows the three on-screen buttons, and its labels sit higher than on a
        // desktop.
        Play(handheld: true);
        Run("frames 1");
        Assert.Equal("SwitchPlatformButton, SwitchCameraButton, PauseButton", Seen("screens"));
        Assert.Equal("\"Score: 0\" at (-300.00, 300.00, 0.00), \"Health_Points: 3\" at (-250.00, 270.00, 0.00)", Seen("texts"));
        Play();
        Run("frames 1");
        Assert.Equal("-", Seen("screens"));
    }
}
