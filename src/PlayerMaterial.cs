/*
 * Gives the player a random one of three materials at start, again every 15 s of scaled game time
 * with a sound, and whenever R is pressed. PlayerInteraction compares this colour against
 * collectibles to decide score gains and losses.
 */
using UnityEngine;

public class PlayerMaterial : MonoBehaviour
{
    public AudioSource[] sound;
    public AudioSource ChangeColorSound;
    
    public float timer;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Renderer>().material = GetRandomMaterial();

        sound = GetComponents<AudioSource>();
        // This is the AudioSource at index 2, the slot PlayerInteraction does not assign.
        ChangeColorSound = sound[2];
    }

    // Update is called once per frame
    void Update()
    {
        // Time.deltaTime is 0 while paused, so the 15 s countdown stops with the game.
        timer += Time.deltaTime;

        if (timer >= 15)
        {
            GetComponent<Renderer>().material = GetRandomMaterial();
            // Resetting to 0 drops any overshoot past 15 s, so intervals can run slightly longer
            // than 15 s.
            timer = 0;
            if (!StaticVariables.GetMute())
            {
                ChangeColorSound.Play();
            }
        }

        if (Input.GetKeyDown(KeyCode.R))
            GetComponent<Renderer>().material = GetRandomMaterial();
    }

    public Material GetRandomMaterial()
    {
        // With int arguments the upper bound is excluded, so the choice is 0, 1 or 2.
        int material_choice = Random.Range(0, 3);

        if (material_choice == 0)
        {
            return Resources.Load("Materials/Red") as Material;
        }
        else if (material_choice == 1)
        {
            return Resources.Load("Materials/Green") as Material;
        }
        else if (material_choice == 2)
        {
            return Resources.Load("Materials/Blue") as Material;
        }

        return Resources.Load("Materials/Red") as Material;
    }
}
