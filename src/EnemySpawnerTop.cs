/*
 * Every spawnRate seconds, spawns an Enemy prefab at this object's y and a random x between
 * xMinposs and xMaxposs.
 */
using UnityEngine;

public class EnemySpawnerTop : MonoBehaviour
{
    public GameObject Enemy;
    public float spawnRate=2f;
    public float xMinposs=-3.5f;
    public float xMaxposs=3.5f;
    private float randX;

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
            // Adding to Time.time keeps a fixed gap. With spawnRate 2, enemies come at about 0, 2
            // and 4 s.
            nextSpawn = Time.time + spawnRate;
            randX = Random.Range(xMinposs, xMaxposs);
            whereToSpawn = new Vector2(randX, transform.position.y);

            Instantiate(Enemy, whereToSpawn, Quaternion.identity);
        }

    }

}
