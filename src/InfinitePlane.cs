using UnityEngine;

public class InfinitePlane : MonoBehaviour
{
    private float forwardMovement = 0.0f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The frame's share of a 0.02 s step: 0 while paused, so the plane stops, and the same pace
        // at any frame rate.
        float steps = Time.deltaTime / 0.02f;
        Vector3 horizontalMovement = new Vector3(forwardMovement, 0.0f, 0.0f);

        transform.Translate(horizontalMovement * StaticVariables.GetSpeed() * steps);

        // The offset grows by 0.02 every 0.02 s step and is multiplied by the current speed, so the
        // plane's step keeps getting larger over time.
        forwardMovement -= 0.02f * steps;
    }
}
