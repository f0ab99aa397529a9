/*
 * Marks the cat as grounded when the player enters this start trigger.
 */
using UnityEngine;

public class ZipStartPoint : MonoBehaviour
{
 private void OnTriggerEnter2D(Collider2D col)
    {
          if (col.tag == "Player")
        {
            ZipZipCat.instance.isGrounded=true;
        } 
    }
}
