/*
 * Shows the touch buttons on any non-desktop device and hides them on desktop. Its click handlers
 * only raise one-shot request flags in StaticVariables, which PlayerInteraction reads and clears
 * on its next Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class AndroidButtons : MonoBehaviour
{
    public GameObject SwitchPlatform;
    public GameObject SwitchCamera;

    public GameObject Pause;

    public Text Score;
    public Text HealthPoints;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // This runs every frame, so the buttons' visibility and the text positions are reapplied
        // continuously. On desktop, PlayerInteraction moves the texts when the camera changes; on
        // other devices these fixed positions hold.
        if (SystemInfo.deviceType == DeviceType.Desktop)
        {
            SwitchPlatform.SetActive(false);
            SwitchCamera.SetActive(false);

            Pause.SetActive(false);
        }
        else
        {
            SwitchPlatform.SetActive(true);
            SwitchCamera.SetActive(true);

            Pause.SetActive(true);

            Score.transform.localPosition = new Vector3(-300, 300, 0);
            HealthPoints.transform.localPosition = new Vector3(-250, 270, 0);
        }
    }

    public void SwitchPlatformMethod()
    {
        // PlayerInteraction treats this like the Space key and sets the flag back to false, so one
        // tap toggles the platform once.
        StaticVariables.SetAndroidPlatform(true);
    }

    public void SwitchCameraMethod()
    {
        StaticVariables.SetAndroidCamera(true);
    }

    public void PauseMethod()
    {
        StaticVariables.SetAndroidPause(true);
    }
}
