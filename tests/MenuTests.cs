/*
 * Checks the main, pause and game-over menus by clicking their handlers and reading parts of the
 * status line. Each test starts from the state reset by the GameTest constructor.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuOpensOnItsScreenWithMusicAndEachButtonShowsOnlyItsScreen()
    {
        // Start alone leaves the main menu loaded, without clicking Play.
        Program.Start(false);
        Assert.Equal("MainMenuScreen", Seen("screens"));
        Assert.Equal("menu", Seen("playing"));
        Run("click OptionsButton");
        Assert.Equal("OptionsMenuScreen", Seen("screens"));
        Run("click HowToPlayButton");
        Assert.Equal("HowToPlayScreen", Seen("screens"));
        Run("click CreditsButton");
        Assert.Equal("CreditsMenuScreen", Seen("screens"));
        Run("click MainMenuButton");
        Assert.Equal("MainMenuScreen", Seen("screens"));
    }

    [Fact]
    public void MuteFlipsTheLabelPausesAndResumesTheMusicAndKeepsTheGameSilent()
    {
        Program.Start(false);
        Run("click MuteButton");
        // The same label object changes its text and keeps its place at the origin.
        Assert.Equal("\"UnMute Sounds\" at (0.00, 0.00, 0.00)", Seen("texts"));
        Assert.Equal("-", Seen("playing"));
        Run("click MuteButton");
        Assert.Equal("\"Mute Sounds\" at (0.00, 0.00, 0.00)", Seen("texts"));
        Assert.Equal("menu", Seen("playing"));
        Run("click MuteButton", "click PlayNowButton");
        Assert.Equal("Game", Seen("scenes"));
        // Muting carries into the Game scene, so none of its eight sources plays.
        Assert.Equal("-", Seen("playing"));
    }

    [Fact]
    public void PlayNowLoadsTheGameAndEachExitQuits()
    {
        int quits = 0;
        // quitting is static and is not cleared between tests, so each test counts through its own
        // local variable.
        Application.quitting += () => quits++;
        Program.Start(false);
        Run("click QuitButton");
        Assert.Equal(1, quits);
        // Play calls Start, which clears the quit flag set by the click before it.
        Play();
        Assert.Equal("Game", Seen("scenes"));
        GameOver();
        Run("click ExitButton");
        Assert.Equal(2, quits);
        Play();
        // Escape opens the pause menu, whose ExitButton also quits.
        Run("key Escape", "click ExitButton");
        Assert.Equal(3, quits);
    }

    [Fact]
    public void PauseMenuResumesMutesRestartsAndQuits()
    {
        Play();
        Run("key Escape", "click ResumeButton");
        Assert.Equal("Game", Seen("scenes"));
        Assert.Equal("gameplay", Seen("playing"));
        Assert.Equal("1", Seen("timeScale"));

        Run("key Escape", "click MuteButton");
        Assert.Contains("\"UnMute Sounds\"", Seen("texts"));
        Assert.Equal("-", Seen("playing"));
        Run("click MuteButton");
        Assert.Contains("\"Mute Sounds\"", Seen("texts"));
        Assert.Equal("pause music", Seen("playing"));

        Run("click RestartButton");
        Assert.Equal("Game", Seen("scenes"));
        Assert.Equal("1", Seen("timeScale"));
        Run("key Escape");
        // The pause menu is loaded alongside Game and is listed after it, in load order.
        Assert.Equal("Game, PauseMenu", Seen("scenes"));

        Run("click QuitButton");
        Assert.Equal("MainMenu", Seen("scenes"));
        // Quitting from the pause menu leaves time running again in the main menu.
        Assert.Equal(1, Time.timeScale);
        Run("click PlayNowButton", "key Escape");
        Assert.Equal("Game, PauseMenu", Seen("scenes"));
    }

    [Fact]
    public void GameOverMenuRestartsOrGoesBackToTheMainMenu()
    {
        Play();
        GameOver();
        Run("click RestartButton");
        Assert.Equal("Game", Seen("scenes"));
        GameOver();
        // The main menu returns showing only its own screen.
        Run("click MainMenuButton");
        Assert.Equal("MainMenu", Seen("scenes"));
        Assert.Equal("MainMenuScreen", Seen("screens"));
    }
}
