/*
 * A trigger collider that sets the cat's grounded flag and the animator's ground bool when it
 * enters or leaves a collider tagged Ground.
 */
using UnityEngine;

public class ZipIsGrounded : MonoBehaviour
{
    public ZipZipCat zipZipCat;
    Animator catAnimator;
    // Start is called before the first frame update
    void Start()
    {
       catAnimator=zipZipCat.gameObject.GetComponent<Animator> ();
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            zipZipCat.isGrounded = true;
            catAnimator.SetBool("IsWhiteCatGround", true);
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Ground")
        {
            zipZipCat.isGrounded = false;
            catAnimator.SetBool("IsWhiteCatGround", false);
        }
    }

}
