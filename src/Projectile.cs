using UnityEngine;

public class Projectile : MonoBehaviour
{
    public float Projectilespeed;
    public float DestroyAfter;
    void Update()
    {
        ProjectileMovement();
    }
    public void ProjectileMovement()
    {
        this.transform.Translate(Vector2.up * Projectilespeed * Time.deltaTime);
        // Repeated calls never put off the first one; the object goes DestroyAfter seconds after
        // the first call.
        Destroy(this.gameObject, DestroyAfter);
    }
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.transform.tag == "Enemy")
        {
            Destroy(this.gameObject);
        }
    }
}
