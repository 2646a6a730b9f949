/*
 * Spawns obstacle walls ahead of the player in rounds driven by FixedUpdate. Each round places one
 * wall on the bottom platform (y 1) and one on the top platform (y 14). The distance ahead grows
 * with the shared speed. Each wall's z position and z scale come from a random layout.
 */
using UnityEngine;

public class RandomObstacles : MonoBehaviour
{
    float counter = 1f;

    public Transform playerTransform;
    public GameObject obstaclePrefab;
    public GameObject obstacle;
    public float repeatTime;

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
        // At the starting speed of 0.04, multiplyValue stays 1. At 0.08 the multiplier is 2, and 2
        // / 1.2 ≈ 1.67 turns 60 to 89 into roughly 100 to 148 units ahead.
        float multiplier = StaticVariables.GetSpeed() / 0.04f;

        float multiplyValue = 1;

        if (multiplier > 1)
            multiplyValue = multiplier / 1.2f;

        // In FixedUpdate, deltaTime is the fixed step. At 0.02 s, counter must reach 100, so after
        // a reset it takes 200 steps of 0.5, about 4 s. The first round comes slightly sooner
        // because counter starts at 1.
        if (counter * Time.deltaTime >= 2f)
        {
            int xDistance = Random.Range(60, 90);
            CreateObstacles(xDistance * multiplyValue, 1f);

            xDistance = Random.Range(60, 90);
            CreateObstacles(xDistance * multiplyValue, 14f);

            counter = 0;
        }
        else
            counter += 0.5f;
    }

    private void CreateObstacles(float xDistance, float yPosition)
    {
        // Both picks are 0, 1 or 2, as the int upper bound is excluded. Layout 0 gives one narrow
        // wall at z 0.2, 8.4 or -8.4. Layout 1 gives one wide wall at 4.6 or -4.6. Layout 2 gives
        // one wall across the centre.
        int zDistanceIndex = Random.Range(0, 3);
        int obstacleIndex = Random.Range(0, 3);
        if (obstacleIndex == 0)
        {
            if (zDistanceIndex == 0)
            {
                // Wall positions are absolute world z values, while x is measured ahead of the
                // player.
                obstacle = Instantiate(obstaclePrefab, new Vector3(playerTransform.transform.position.x - xDistance, yPosition, 0.2f), Quaternion.identity);
                obstacle.transform.localScale = new Vector3(1f, 2f, 7f);
            }
            else if (zDistanceIndex == 1)
            {
                obstacle = Instantiate(obstaclePrefab, new Vector3(playerTransform.transform.position.x - xDistance, yPosition, 8.4f), Quaternion.identity);
                obstacle.transform.localScale = new Vector3(1f, 2f, 9f);
            }
            else
            {
                obstacle = Instantiate(obstaclePrefab, new Vector3(playerTransform.transform.position.x - xDistance, yPosition, -8.4f), Quaternion.identity);
                obstacle.transform.localScale = new Vector3(1f, 2f, 9f);
            }
        }
        else if (obstacleIndex == 1)
        {
            if (zDistanceIndex == 0)
            {
                obstacle = Instantiate(obstaclePrefab, new Vector3(playerTransform.transform.position.x - xDistance, yPosition, 4.6f), Quaternion.identity);
                obstacle.transform.localScale = new Vector3(1f, 2f, 18f);
            }
            else
            {
                // zDistanceIndex 1 and 2 both land here, so -4.6 is picked twice as often as 4.6.
                obstacle = Instantiate(obstaclePrefab, new Vector3(playerTransform.transform.position.x - xDistance, yPosition, -4.6f), Quaternion.identity);
                obstacle.transform.localScale = new Vector3(1f, 2f, 18f);
            }
        }
        else
        {
            obstacle = Instantiate(obstaclePrefab, new Vector3(playerTransform.transform.position.x - xDistance, yPosition, 0f), Quaternion.identity);
            obstacle.transform.localScale = new Vector3(1f, 2f, 26f);
        }
    }

    void OnBecameInvisible()
    {
        // Unity calls this when no camera sees this object's renderer. Destroying the object also
        // ends its spawning.
        Destroy(this.gameObject);
    }
}
