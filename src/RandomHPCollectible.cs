/*
 * Spawns health collectibles ahead of the player in rounds from FixedUpdate. Each round places one
 * collectible on the bottom platform (y 1) and one on the top platform (y 14). The distance ahead
 * stretches as the shared speed grows.
 */
using UnityEngine;

public class RandomHPCollectible : MonoBehaviour
{
    float counter = 1f;

    public Transform playerTransform;
    public GameObject healthPrefab;
    public GameObject healthCollectible;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void FixedUpdate()
    {
        // At the starting speed of 0.04 the multiplier is 1, and distances are unscaled. At 0.08
        // it is 2, giving about 1.67, which stretches 50 to 89 to roughly 83 to 148.
        float multiplier = StaticVariables.GetSpeed() / 0.04f;

        float multiplyValue = 1;

        if (multiplier > 1)
            multiplyValue = multiplier / 1.2f;

        // Inside FixedUpdate, deltaTime is the fixed step. At 0.02 s, counter must reach 100,
        // which takes 200 steps of 0.5, about 4 s between rounds. Pausing stops FixedUpdate, so
        // spawning stops too.
        if (counter*Time.deltaTime >= 2f)
        {
            int xDistance = Random.Range(50,90);
            int zPosition = Random.Range(-13, 13);

            CreateHealthCollectible(xDistance * multiplyValue, 1f, zPosition);

            xDistance = Random.Range(50, 90);
            zPosition = Random.Range(-13, 13);

            CreateHealthCollectible(xDistance * multiplyValue, 14f, zPosition);

            counter = 0;
        }
        else
            counter += 0.5f;
    }

    private void CreateHealthCollectible(float xDistance, float yPosition, int zPosition)
    {
        // Subtracting from x places the pickup ahead, since the player moves toward negative x.
        healthCollectible = Instantiate(healthPrefab, new Vector3(playerTransform.transform.position.x - xDistance, yPosition, zPosition), Quaternion.identity);
        healthCollectible.transform.localScale = new Vector3(0.6f, 2f, 2f);
    }

    void OnBecameInvisible()
    {
        Destroy(this.gameObject);
    }
}
