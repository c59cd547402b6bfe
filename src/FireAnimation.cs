using UnityEngine;

public class FireAnimation : MonoBehaviour
{
    public float DestroyAfter;
    // Start is called before the first frame update
    void Start()
    {
        // Removes the muzzle flash after DestroyAfter seconds so flashes don't pile up.
        Destroy(gameObject,DestroyAfter);

    }

}
