/*
 * Drives the main-menu scene. One of four panels is visible at a time, and each button handler
 * activates its own panel and deactivates the other three. The menu music plays, and the mute
 * toggle writes the shared mute flags in StaticVariables, which are static and so still hold after
 * "Game" is loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public GameObject MainMenuScreen;
    public GameObject OptionsMenuScreen;
    public GameObject HowToPlayScreen;
    public GameObject CreditsMenuScreen;
    

    public Text mute_text;

    public AudioSource MenuSound;

    // Start is called before the first frame update
    void Start()
    {
        // This runs at start so the main panel is the one shown, whatever panels were active in
        // the scene.
        MainMenuButton();
        MenuSound.Play();
    }

    public void PlayNowButton()
    {
        SceneManager.LoadScene("Game");
    }

    public void OptionsButton()
    {
        MainMenuScreen.SetActive(false);
        OptionsMenuScreen.SetActive(true);
        HowToPlayScreen.SetActive(false);
        CreditsMenuScreen.SetActive(false);
    }

    public void QuitButton()
    {
        Application.Quit();
    }

    public void MuteButton()
    {
        // Toggling the static flag carries the choice into the game and pause-menu scenes, which
        // check GetMute before every sound they play.
        StaticVariables.SetMute(!StaticVariables.GetMute());
        // MutePause follows the mute flag here too, so a mute left from the pause menu does not
        // keep the next pause music paused once sound is back on.
        StaticVariables.SetMutePause(StaticVariables.GetMute());
        // Pause and UnPause keep the music's playback position. The label names the action the
        // next click will take, so it reads "UnMute Sounds" while muted.
        if (StaticVariables.GetMute())
        {
            mute_text.text = "UnMute Sounds";
            MenuSound.Pause();
        }
        else
        {
            mute_text.text = "Mute Sounds";
            MenuSound.UnPause();
        }
    }

    public void HowToPlayButton()
    {
        MainMenuScreen.SetActive(false);
        OptionsMenuScreen.SetActive(false);
        HowToPlayScreen.SetActive(true);
        CreditsMenuScreen.SetActive(false);
    }

    public void CreditsButton()
    {
        MainMenuScreen.SetActive(false);
        OptionsMenuScreen.SetActive(false);
        HowToPlayScreen.SetActive(false);
        CreditsMenuScreen.SetActive(true);
    }

    public void MainMenuButton()
    {
        MainMenuScreen.SetActive(true);
        OptionsMenuScreen.SetActive(false);
        HowToPlayScreen.SetActive(false);
        CreditsMenuScreen.SetActive(false);
    }
}
