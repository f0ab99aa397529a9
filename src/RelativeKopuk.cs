/*
 * Pins a foam sprite to a point on its parent, drawn one layer above it, and destroys it when
 * particles hit it.
 */
using UnityEngine;

public class RelativeKopuk : MonoBehaviour
{
    public Transform parent;

    public Vector3 relativePosition;

    private void Start()
    {
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = parent.GetComponent<SpriteRenderer>().sortingOrder + 1;
    }

    // Update is called once per frame
    void Update()
    {
        // Recomputed every frame so the foam follows the parent's movement, rotation and scale.
        transform.position = parent.TransformPoint(relativePosition);
    }

    void OnParticleCollision(GameObject other)
    {
        Destroy(gameObject);
    }
}
