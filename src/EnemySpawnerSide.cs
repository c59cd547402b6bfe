/*
 * Every spawnRate seconds, spawns an Enemy prefab at this object's x and a random y between
 * yMinposs and yMaxposs.
 */
using UnityEngine;

public class EnemySpawnerSide : MonoBehaviour
{
    public GameObject Enemy;
    public float spawnRate=2f;
    public float yMinposs=-3.5f;
    public float yMaxposs=3.5f;
    private float randY;

    private Vector2 whereToSpawn;
    private float nextSpawn;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time>nextSpawn)
        {
            // nextSpawn starts at 0, so the first enemy appears at once. With spawnRate 2, the
            // next ones follow at about 2 s and 4 s.
            nextSpawn = Time.time + spawnRate;
            randY = Random.Range(yMinposs, yMaxposs);
            whereToSpawn = new Vector2(transform.position.x, randY);

            Instantiate(Enemy, whereToSpawn, Quaternion.identity);

        }

    }

}
