/*
 * A diamond pickup: when the cat's head touches it, the diamond is destroyed and DiamondPrice is
 * added to the run's diamonds.
 */
using UnityEngine;

public class ZipZipDiamond : MonoBehaviour
{
    public int DiamondPrice = 1;
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "CatHead")
        {
            Destroy(gameObject);
            ZipZipGameController.instance.ZipDiamond += DiamondPrice;
        }
    }
}
