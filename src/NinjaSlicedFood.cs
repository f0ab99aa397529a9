/*
 * Throws a sliced piece with a random impulse and spin as soon as it appears.
 */
using UnityEngine;

public class NinjaSlicedFood : MonoBehaviour
{
    Rigidbody2D rb;
    public float startForce = 5f;
    public float angularForce = 250f;
    public float randomVel = 16f;
        
    // Start is called before the first frame update
    void Start()
    {
        var oneOrMinus = new[] {-1, 1};
        // Both axes share one sign, so pieces fly only up-right or down-left; e.g. a sign of -1
        // gives both components between -16 and 0.
        var value = oneOrMinus[Random.Range(0, oneOrMinus.Length)];
        Vector2 startVel = new Vector2(Random.value*randomVel*value, Random.value*randomVel*value);
        
        rb = GetComponent<Rigidbody2D>();
        rb.AddForce(startVel, ForceMode2D.Impulse);
        rb.angularVelocity = Random.value * angularForce;
    }

   
}
