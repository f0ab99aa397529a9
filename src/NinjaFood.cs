/*
 * Launches a food item upward with a random spin. When the blade touches it, it adds one slice to
 * the ninja game controller, spawns a sliced copy and a particle effect that each vanish after
 * three seconds, and destroys itself.
 */
using UnityEngine;

public class NinjaFood : MonoBehaviour
{

    Rigidbody2D rb;
    public GameObject foodSlicedPrefab;
    public GameObject foodParticlePrefab;
    public float startForce = 20f;
    public float angularForce = 100;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.AddForce(transform.up * startForce,ForceMode2D.Impulse);
        rb.angularVelocity = Random.value * angularForce;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "NinjaBlade")
        {
            NinjaGameController.instance.SliceCounter(1);
            var food = Instantiate(foodSlicedPrefab, transform.position, transform.rotation);
            var foodParticle = Instantiate(foodParticlePrefab, transform.position, transform.rotation);
            Destroy(food, 3);
            Destroy(foodParticle, 3);
            Destroy(gameObject); 
        }
    }
    
}
