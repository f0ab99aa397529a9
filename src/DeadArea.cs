/*
 * Ends the game when an object tagged Player enters this 2D trigger.
 */
using UnityEngine;

public class DeadArea : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
            if (col.tag == "Player")
            {
                ZipZipGameController.instance.GameOver();
            }

    }
}
