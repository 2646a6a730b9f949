/*
 * Spawns score collectibles ahead of the player from FixedUpdate. Each round places three on the
 * bottom platform and three on the top, each with a random one of the three colour materials.
 * PlayerInteraction later judges these colours against the player's.
 */
using UnityEngine;

public class RandomScoreCollectible : MonoBehaviour
{
    float counter = 1f;

    public Transform playerTransform;
    public GameObject scorePrefab;
    public GameObject scoreCollectible;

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
        // The speed scaling matches the other spawners. At speed 0.08 the factor is about 1.67, so
        // 30 to 59 becomes roughly 50 to 98 units ahead.
        float multiplier = StaticVariables.GetSpeed() / 0.04f;

        float multiplyValue = 1;

        if (multiplier > 1)
            multiplyValue = multiplier / 1.2f;

        // At a 0.02 s fixed step, counter must reach 100 before a round fires, about 4 s after the
        // previous one.
        if (counter*Time.deltaTime >= 2f)
        {
            for (int i = 0; i < 3; i++)
            {
                int xDistance = Random.Range(30, 60);
                // z is an int from -11 to 10.
                int zPosition = Random.Range(-11, 11);

                CreateScoreCollectible(xDistance * multiplyValue, 1f, zPosition);

                xDistance = Random.Range(30, 60);
                zPosition = Random.Range(-11, 11);

                CreateScoreCollectible(xDistance * multiplyValue, 14f, zPosition);
            }

            counter = 0;
        }
        else
            counter += 0.5f;
    }

    private void CreateScoreCollectible(float xDistance, float yPosition, int zPosition)
    {
        scoreCollectible = Instantiate(scorePrefab, new Vector3(playerTransform.transform.position.x - xDistance, yPosition, zPosition), Quaternion.identity);
        // Assigning a material gives the collectible its own colour. The Resources paths are the
        // same ones PlayerMaterial uses.
        scoreCollectible.GetComponent<Renderer>().material = GetRandomMaterial();
    }

    public Material GetRandomMaterial()
    {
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

    void OnBecameInvisible()
    {
        Destroy(this.gameObject);
    }
}
