/*
 * Holds the score and the gun. When an enemy is clicked, Enemy passes its position to
 * RotateToMousePosition, which turns this object toward it and spawns a projectile and a bang at
 * shotPoint. AddScore then adds a random amount and updates the text. Any trigger contact destroys
 * the player and reloads the current scene.
 */
using UnityEngine;
using TMPro;

public class Player : MonoBehaviour
{

    public float offset;
    public GameObject projectile;
    public GameObject bang;
    public Transform shotPoint;
    public int myCurrentScore;
    public int minScorePerKill;
    public int maxScorePerKill;
    public Camera cam;
    public TextMeshProUGUI scoreText;





    void Start()
    {
        scoreText.text = "Score "+ myCurrentScore.ToString();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void AddScore()
    {
        // The int Random.Range excludes the maximum, so min 10 and max 20 adds 10 to 19.
        myCurrentScore += Random.Range(minScorePerKill, maxScorePerKill);
        scoreText.text = "Score " + myCurrentScore.ToString();

    }
    public void RotateToMousePosition(Vector3 target)
    {
        Vector3 difference = target - transform.position;
        // A target straight above gives rotZ 90. The offset then aligns that angle with how the
        // sprite faces.
        float rotZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0, 0, rotZ + offset);
        LaunchTheProjectile();

    }
    public void LaunchTheProjectile()
    {
        Instantiate(projectile, shotPoint.position, transform.rotation);
        Instantiate(bang, shotPoint.position, transform.rotation);

    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        Destroy(gameObject);
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
    }


}
