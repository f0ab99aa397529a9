/*
 * Launches a bomb along its up direction with a random spin. When the blade touches it, it reports
 * one failure to the ninja game controller, spawns an explosion that is removed after three
 * seconds, and destroys itself.
 */
using UnityEngine;

public class NinjaBomb : MonoBehaviour
{
    Rigidbody2D rb;
    public float startForce = 15f;
    public GameObject bombExplosion;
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
            NinjaGameController.instance.FailedFood(1);
            var explode = Instantiate(bombExplosion, transform.position, transform.rotation);
            Destroy(gameObject);
            Destroy(explode, 3);
            Debug.Log("Bomb");
        }
    }
}
