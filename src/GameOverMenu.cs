using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverMenu : MonoBehaviour
{
    public GameObject GameOver;
    public AudioSource GameOverSound;

    // Start is called before the first frame update
    void Start()
    {
        GameOver.SetActive(true);
        // The game-over sound plays only when the shared mute flag is off, so muting in the menus
        // carries over into this scene.
        if (!StaticVariables.GetMute())
        {
            GameOverSound.Play();
        }
    }

    public void RestartButton()
    {
        SceneManager.LoadScene("Game");
    }

    public void MainMenuButton()
    {
        SceneManager.LoadScene("MainMenu");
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
