using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public Transform playerTransform;

    private float forwardMovement = 0.0f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The frame's share of a 0.02 s step, as in InfinitePlane: the player stops while paused.
        float steps = Time.deltaTime / 0.02f;

        // The height is forced every frame, 1 for the lower track and 14 for the upper, so a track
        // switch is an instant jump.
        if(!StaticVariables.GetPlatform()) //false - bottom
            transform.localPosition = new Vector3(playerTransform.transform.position.x, 1f, playerTransform.transform.position.z);
        else //true - top
            transform.localPosition = new Vector3(playerTransform.transform.position.x, 14f, playerTransform.transform.position.z);

        transform.Translate((forwardMovement) * StaticVariables.GetSpeed() * steps, 0, 0);

        // The offset keeps growing, so the forward step is proportional to elapsed time times the
        // current speed.
        forwardMovement -= 0.01f * steps;

        if(SystemInfo.deviceType == DeviceType.Desktop)
        {
            // Lateral movement is bounded at z ±12, and steering back toward the centre is still
            // allowed once the edge is reached.
            if (((Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A)) && playerTransform.position.z > -12f) ||
            ((Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D)) && playerTransform.position.z < 12f))
            {
                float horizontalInput = Input.GetAxis("Horizontal");


                transform.Translate(0f, 0f, horizontalInput * 0.5f * steps);
            }
        }
        else
        {
            if ((playerTransform.position.z > -12f && Input.acceleration.x < 0) ||
            (playerTransform.position.z < 12f && Input.acceleration.x > 0))
            {
                // On devices, tilt drives the lateral step directly, with the same ±12 bound as on
                // desktop.
                transform.Translate(0f, 0f, Input.acceleration.x * 0.3f * steps);
            }
        }
    }
}
