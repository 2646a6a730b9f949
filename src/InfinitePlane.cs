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
        Vector3 horizontalMovement = new Vector3(forwardMovement, 0.0f, 0.0f);

        transform.Translate(horizontalMovement * StaticVariables.GetSpeed());

        // The offset grows by 0.02 every frame and is multiplied by the current speed, so the
        // plane's per-frame step keeps getting larger over time.
        forwardMovement -= 0.02f;
    }
}
