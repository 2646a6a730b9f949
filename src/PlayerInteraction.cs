/*
 * Acts as the per-frame controller for the player during play. It turns shared StaticVariables
 * flags and key presses into music changes, camera and light changes, platform switches and
 * pausing. On Android, the AndroidButtons flags stand in for the keys. Obstacle collisions lower
 * health, and triggers change score or health. The score uses a growing threshold that raises the
 * shared speed read by movement and spawner scripts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerInteraction : MonoBehaviour
{
    /// <summary>
    /// Health starts at 3 and pickups never raise it above 3. Game over happens only when an
    /// obstacle brings it to -1, so four hits without healing end the run (3, 2, 1, 0, -1).
    /// </summary>
    private int current_health = 3;
    private int score = 0;
    /// <summary>
    /// Each time the score reaches this threshold, the threshold doubles and speed rises by 0.04.
    /// For example, 50 then 100 then 200, with speed going 0.04, 0.08, 0.12. Score losses never
    /// lower the threshold again.
    /// </summary>
    private int max_score = 50;

    public Camera MainCamera;
    public Camera sideCamera;
    public Camera flippedCamera;

    public Light directionalLight;

    public Text health_points;
    public Text score_text;

    public AudioSource[] sound;
    public AudioSource GamePlaySound;
    public AudioSource SwitchPlatformSound;
    public AudioSource ChangeColorSound;
    public AudioSource ScoreIncSound;
    public AudioSource HPIncSound;
    public AudioSource HPorScoreDecSound;
    public AudioSource PauseMenuSound;
    public AudioSource GameOverSound;

    // Start is called before the first frame update
    void Start()
    {
        MainCamera.enabled = true;
        sideCamera.enabled = false;
        flippedCamera.enabled = false;

        // Indices follow the component order on this object, so at least eight AudioSources are
        // needed. Index 2 is left for PlayerMaterial's colour-change sound.
        sound = GetComponents<AudioSource>();
        GamePlaySound = sound[0];
        SwitchPlatformSound = sound[1];
        ScoreIncSound = sound[3];
        HPIncSound = sound[4];
        HPorScoreDecSound = sound[5];
        PauseMenuSound = sound[6];
        GameOverSound = sound[7];

        if (!StaticVariables.GetMute())
        {
            GamePlaySound.Play();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // This consumes the resume request from PauseMenu. While muted, the flag stays set until
        // sound is back on.
        if (StaticVariables.GetResume() && !StaticVariables.GetMute())
        {
            StaticVariables.SetResume(false);
            GamePlaySound.Play();
            PauseMenuSound.Stop();
        }

        // PauseMenu sets PauseMusic when it unmutes. This block starts the pause music once and
        // clears the flag, but only while not resumed.
        if (!StaticVariables.GetResume() && !StaticVariables.GetMute() && StaticVariables.GetPauseMusic())
        {
            StaticVariables.SetPauseMusic(false);
            PauseMenuSound.Play();
        }

        // Applied every frame, so a mute inside the pause menu silences the pause music at once
        // without stopping it.
        if (StaticVariables.GetMutePause())
        {
            PauseMenuSound.Pause();
        }
        else
        {
            PauseMenuSound.UnPause();
        }


        // While the side camera is off, the platform flag picks the camera: false selects the main
        // camera (bottom) and true selects the flipped one (top), with the light turned for the
        // top view.
        if (!StaticVariables.GetPlatform() && !sideCamera.enabled)
        {
            MainCamera.enabled = true;
            flippedCamera.enabled = false;
        }
        else if (StaticVariables.GetPlatform() && !sideCamera.enabled)
        {
            MainCamera.enabled = false;
            flippedCamera.enabled = true;
            directionalLight.transform.eulerAngles = new Vector3(10,-80,0);
        }

        // E and Q change health and score directly, with the same cap of 3 and the same speed
        // threshold as pickups.
        if (Input.GetKeyDown(KeyCode.E) && current_health < 3)
        {
            current_health = current_health + 1;
            health_points.text = "Health_Points: " + current_health;
        }

        if (Input.GetKeyDown(KeyCode.Q))
        {
            score += 10;
            if (score >= max_score)
            {
            	max_score *= 2;
                StaticVariables.SetSpeed(StaticVariables.GetSpeed() + 0.04f);
            }
            score_text.text = "Score: " + score;
        }

        // The Android flag is cleared here, so one button tap toggles the platform exactly once.
        if (Input.GetKeyDown(KeyCode.Space) || StaticVariables.GetAndroidPlatform())
        {
            StaticVariables.SetPlatform(!StaticVariables.GetPlatform());
            StaticVariables.SetAndroidPlatform(false);
            if (!StaticVariables.GetMute())
            {
                SwitchPlatformSound.Play();
            }
        }

        if (Input.GetKeyDown(KeyCode.C) || StaticVariables.GetAndroidCamera())
        {
            StaticVariables.SetAndroidCamera(false);

            // Main and side cameras flip together. The platform-based choice above is only
            // reapplied once the side camera is off again.
            MainCamera.enabled = !MainCamera.enabled;
            sideCamera.enabled = !sideCamera.enabled;

            if (sideCamera.enabled)
            {
                // On desktop, the score and health texts move for the side view. On other devices,
                // AndroidButtons sets the text positions every frame, so only the side camera is
                // moved.
                if (SystemInfo.deviceType == DeviceType.Desktop)
                {
                    directionalLight.transform.eulerAngles = new Vector3(1270, -80, 80);
                    score_text.transform.localPosition = new Vector3(-335, -110, 0);
                    health_points.transform.localPosition = new Vector3(-285, -140, 0);
                }
                else
                {
                    sideCamera.transform.localPosition = new Vector3(-10f, 3, 50);

                    directionalLight.transform.eulerAngles = new Vector3(1270, -80, 80);
                }
            }
            else
            {
                if (SystemInfo.deviceType == DeviceType.Desktop)
                {
                    score_text.transform.localPosition = new Vector3(-335, 130, 0);
                    health_points.transform.localPosition = new Vector3(-285, 100, 0);
                }
                directionalLight.transform.eulerAngles = new Vector3(60, -80, 0);
            }
        }

        // The shared pause flag decides the direction. Pausing loads PauseMenu additively so Game
        // stays loaded, and a timeScale of 0 stops deltaTime-based movement and the FixedUpdate
        // spawners.
        if (Input.GetKeyDown(KeyCode.Escape) || StaticVariables.GetAndroidPause())
        {
            StaticVariables.SetAndroidPause(false);
            if (StaticVariables.GetPause())
            {
                ResumeGame();
                StaticVariables.SetPause(false);
                StaticVariables.SetResume(true);
                if (!StaticVariables.GetMute())
                {
                    PauseMenuSound.Stop();
                    GamePlaySound.Play();
                }
                SceneManager.UnloadScene("PauseMenu");
            }
            else
            {
                PauseGame();
                StaticVariables.SetPause(true);
                // Clearing resume lets a later PauseMusic request from PauseMenu start the pause
                // music.
                StaticVariables.SetResume(false);
                if (!StaticVariables.GetMute())
                {
                    PauseMenuSound.Play();
                    GamePlaySound.Stop();
                }
                SceneManager.LoadScene("PauseMenu", LoadSceneMode.Additive);
            }
        }
    }

    private void PauseGame()
    {
        Time.timeScale = 0;
    }

    private void ResumeGame()
    {
        Time.timeScale = 1;
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Obstacle"))
        {
            if (!StaticVariables.GetMute())
            {
                HPorScoreDecSound.Play();
            }
            // The obstacle is destroyed so the same one cannot hit twice.
            Destroy(collision.gameObject);
            current_health = current_health - 1;
            health_points.text = "Health_Points: " + current_health;
            if (current_health == -1)
            {
                GamePlaySound.Stop();
                SceneManager.LoadScene("GameOverMenu");
            }
        }
    }

    private void OnTriggerEnter(Collider collectible)
    {
        // The player's and collectible's materials both come from the same three Resources
        // materials, so matching colours compare equal.
        Color player_color = GetComponent<Renderer>().material.color;
        Color collectible_color = collectible.gameObject.GetComponent<Renderer>().material.color;

        if (collectible.gameObject.tag == "ScoreCollectible")
        {
            // On the bottom platform, a matching colour gives +10 and a mismatch gives -5. On the
            // top platform this is reversed. Score can go below zero.
            if (!StaticVariables.GetPlatform()) //false - bottom
            {
                if (player_color.Equals(collectible_color))
                {
                    if (!StaticVariables.GetMute())
                    {
                        ScoreIncSound.Play();
                    }
                    score += 10;
                    if (score >= max_score)
                    {
                        max_score *= 2;
                        StaticVariables.SetSpeed(StaticVariables.GetSpeed() + 0.04f);
                    }
                }
                else
                {
                    score -= 5;
                    if (!StaticVariables.GetMute())
                    {
                        HPorScoreDecSound.Play();
                    }
                }
            }
            else //true - top
            {
                if (player_color.Equals(collectible_color))
                {
                    score -= 5;
                    if (!StaticVariables.GetMute())
                    {
                        HPorScoreDecSound.Play();
                    }
                }
                else
                {
                    score += 10;
                    if (!StaticVariables.GetMute())
                    {
                        ScoreIncSound.Play();
                    }
                    if (score >= max_score)
                    {
                        max_score *= 2;
                        StaticVariables.SetSpeed(StaticVariables.GetSpeed() + 0.04f);
                    }
                }
            }
            // The text is updated and the collectible removed whether the score rose or fell.
            score_text.text = "Score: " + score;
            Destroy(collectible.gameObject);
        }
        if (collectible.gameObject.tag == "HealthCollectible")
        {
            if (!StaticVariables.GetMute())
            {
                HPIncSound.Play();
            }
            // The pickup sound plays and the object is destroyed even at full health; only the
            // value is capped.
            if (current_health < 3)
            {
                current_health = current_health + 1;
                health_points.text = "Health_Points: " + current_health;
            }
            Destroy(collectible.gameObject);
        }
    }
}
