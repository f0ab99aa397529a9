/*
 * Launches a collectible upward with a random spin. When the blade touches it, it counts a slice,
 * credits giftValue to the controller's coin or diamond total, spawns the sliced and particle
 * effects, and removes itself.
 */
using UnityEngine;

public class NinjaGift : MonoBehaviour
{
    public GameObject foodSlicedPrefab;
    public GameObject foodParticlePrefab;
    Rigidbody2D rb;
    public int giftValue;
    public bool isCoin;
    public bool isDiamond;
    public float startForce = 20f;
    public float angularForce = 100f;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.AddForce(transform.up * startForce, ForceMode2D.Impulse);
        // Random.value lies in [0,1], so the spin is between 0 and angularForce degrees per second
        // and always counter-clockwise.
        rb.angularVelocity = Random.value * angularForce;
        
    }

    
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag=="NinjaBlade")
        {
            NinjaGameController.instance.SliceCounter(1);
            GameObject sliced = Instantiate(foodSlicedPrefab, transform.position, transform.rotation);
            GameObject sliceParticle = Instantiate(foodParticlePrefab, transform.position, transform.rotation);
            // isCoin wins if both flags are set; with neither set, only the slice counts.
            if (isCoin)
            {
                NinjaGameController.instance.ninjaCoin += giftValue;
            }else if (isDiamond)
            {
                NinjaGameController.instance.ninjaDiamond += giftValue;
            }

            // The effects remove themselves after 3 seconds.
            Destroy(sliced, 3f);
            Destroy(sliceParticle, 3f);
            Destroy(gameObject);
        }
    }
    
}
