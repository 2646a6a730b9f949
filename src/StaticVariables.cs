/*
 * Holds the game's shared state as static fields with getter and setter pairs. Statics outlive
 * scene loads, which is how the menu, game and pause-menu scenes pass mute, pause, platform and
 * speed state to one another. Several flags act as one-shot requests: one script raises them and
 * PlayerInteraction clears them.
 */
using UnityEngine;

public static class StaticVariables
{
    /// <summary>
    /// Movement multiplies its per-step offset by this value, and spawners scale their distances by
    /// speed / 0.04. PlayerInteraction adds 0.04 each time the score threshold is reached.
    /// </summary>
    public static float speed = 0.04f;
    /// <summary>
    /// false means the bottom platform (y 1) and true means the top one (y 14).
    /// </summary>
    public static bool switchPlatform = false;
    public static bool switchCamera = false;
    public static bool isMuted = false;
    public static bool isPaused = false;
    /// <summary>
    /// Set when leaving the pause menu. PlayerInteraction clears it once it has restarted the
    /// gameplay music.
    /// </summary>
    public static bool resumeClicked = false;
    /// <summary>
    /// Read every frame by PlayerInteraction to pause or unpause the pause-menu music.
    /// </summary>
    public static bool mutedPause = false;
    /// <summary>
    /// A one-shot request to start the pause-menu music, cleared by PlayerInteraction when it acts
    /// on it.
    /// </summary>
    public static bool pauseMusic = false;

    // ANDROID
    public static bool switchPlatformAndroid = false;
    /// <summary>
    /// AndroidButtons sets these request flags, and PlayerInteraction handles each one like its key
    /// and then resets it to false.
    /// </summary>
    public static bool switchCameraAndroid = false;
    public static bool pauseAndroid = false;

    public static void SetSpeed(float x)
    {
        speed = x;
    }

    public static float GetSpeed()
    {
        return speed;
    }

    public static void SetPlatform(bool x)
    {
        switchPlatform = x;
    }

    public static bool GetPlatform()
    {
        return switchPlatform;
    }

    public static void SetCamera(bool x)
    {
        switchCamera = x;
    }

    public static bool GetCamera()
    {
        return switchCamera;
    }

    public static void SetMute(bool x)
    {
        isMuted = x;
    }

    public static bool GetMute()
    {
        return isMuted;
    }

    public static void SetPause(bool x)
    {
        isPaused = x;
    }

    public static bool GetPause()
    {
        return isPaused;
    }

    public static void SetResume(bool x)
    {
        resumeClicked = x;
    }

    public static bool GetResume()
    {
        return resumeClicked;
    }

    public static void SetMutePause(bool x)
    {
        mutedPause = x;
    }

    public static bool GetMutePause()
    {
        return mutedPause;
    }

    public static void SetPauseMusic(bool x)
    {
        pauseMusic = x;
    }

    public static bool GetPauseMusic()
    {
        return pauseMusic;
    }

    public static void SetAndroidPlatform(bool x)
    {
        switchPlatformAndroid = x;
    }

    public static bool GetAndroidPlatform()
    {
        return switchPlatformAndroid;
    }

    public static void SetAndroidCamera(bool x)
    {
        switchCameraAndroid = x;
    }

    public static bool GetAndroidCamera()
    {
        return switchCameraAndroid;
    }

    public static void SetAndroidPause(bool x)
    {
        pauseAndroid = x;
    }

    public static bool GetAndroidPause()
    {
        return pauseAndroid;
    }
}
