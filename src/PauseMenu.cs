/*
 * Runs in the PauseMenu scene that PlayerInteraction loads additively over Game while
 * Time.timeScale is 0. Each leaving button sets timeScale back to 1 and clears the pause flag so
 * the game runs again. Mute changes go through shared flags that PlayerInteraction applies to its
 * pause music on every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    public GameObject PauseMenuScreen;

    public Text muteSoundText;

    // Start is called before the first frame update
    void Start()
    {
        PauseMenuScreen.SetActive(true);
        if (StaticVariables.GetMute())
            muteSoundText.text = "UnMute Sounds";
        else
            muteSoundText.text = "Mute Sounds";
    }

    public void ResumeButton()
    {
        // Unloading only the overlay leaves the Game scene running underneath. The resume flag
        // tells PlayerInteraction to restart the gameplay music and stop the pause music.
        SceneManager.UnloadScene("PauseMenu");
        Time.timeScale = 1f;
        StaticVariables.SetResume(true);
        StaticVariables.SetPause(false);
    }

    public void RestartButton()
    {
        // This is a single-mode load, so it replaces both the game and this overlay.
        SceneManager.LoadScene("Game");
        Time.timeScale = 1f;
        StaticVariables.SetPause(false);
    }

    public void MuteButton()
    {
        StaticVariables.SetMute(!StaticVariables.GetMute());
        if (StaticVariables.GetMute() == false)
        {
            muteSoundText.text = "Mute Sounds";
        }
        else
        {
            muteSoundText.text = "UnMute Sounds";
        }
        // PlayerInteraction pauses or unpauses its pause music every frame to match MutePause.
        // PauseMusic asks it, once, to start the pause music after unmuting.
        StaticVariables.SetMutePause(StaticVariables.GetMute());
        StaticVariables.SetPauseMusic(!StaticVariables.GetMute());
    }

    public void QuitButton()
    {
        SceneManager.LoadScene("MainMenu");
        Time.timeScale = 1f;
        StaticVariables.SetPause(false);
    }

    public void ExitButton()
    {
        Application.Quit();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
