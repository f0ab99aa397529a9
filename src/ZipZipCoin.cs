/*
 * A coin pickup: when the cat's head touches it, the coin is destroyed and coinPrice is added to
 * the run's coins.
 */
using UnityEngine;

public class ZipZipCoin : MonoBehaviour
{
    public int coinPrice = 5;
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "CatHead")
        {
            Destroy(gameObject);
            ZipZipGameController.instance.ZipCoin += coinPrice ;
        }
    }


}
