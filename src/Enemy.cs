/*
 * Steers the enemy toward the player. Update stores a unit direction toward player, and
 * FixedUpdate moves the Rigidbody2D along it at a speed drawn once per enemy. A click makes the
 * Player turn, fire and score, then plays BOOM and destroys this enemy after 0.25 s.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public Transform player;
    private Rigidbody2D rb;
    public float MinSpeed;
    public float MaxSpeed;
    private float RandomMoveSpeed;
    private Vector2 movement; 
    public Animator animator; 
    
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        RandomMoveSpeed = Random.Range(MinSpeed, MaxSpeed);
    }

    private void Update()
    {
        GoToThePlayer();
    }

    private void FixedUpdate()
    {
        moveCharacter(movement);
    }
    void OnMouseDown()
    {
        // BOOM stays set until the object is gone, so further clicks in those 0.25 s add no score.
        if (animator.GetBool("BOOM")) return;
        FindObjectOfType<Player>().RotateToMousePosition(transform.position);
        FindObjectOfType<Player>().AddScore();
        OnDestroy();
        animator.SetBool("BOOM", true);
    }

    public void OnDestroy()
    {
        Destroy(gameObject,0.25f);
    }
    public  void GoToThePlayer()
    {
        Vector3 direction = player.position - transform.position;
        direction.Normalize();
        movement = direction;
    }

    private void moveCharacter(Vector2 direction)
    {
        rb.MovePosition((Vector2)transform.position + (direction * RandomMoveSpeed * Time.deltaTime));
    }



}
