/*
 * Adds one jump to the score the first time the cat's head enters this trigger.
 */
using UnityEngine;

public class ZipJumpCounter : MonoBehaviour
{
    public bool isEnter;
  private void OnTriggerEnter2D(Collider2D col)
    {
         if (col.tag == "CatHead" && isEnter==false)
        {
            ZipZipGameController.instance.JumpCounter(1);
            isEnter=true;
        } 
    }
}
