/*
 * Keeps a vertical stack of child background layers endless by moving the bottom or top layer to
 * the other end when the camera comes within viewZone of an edge. When parallax is on, it also
 * shifts the whole background by paralaxSpeed times the camera's vertical movement each frame.
 * downIndex and upIndex track the bottom and top layers and wrap around the child array.
 */
using UnityEngine;

public class ScrollingBackground : MonoBehaviour
{
    public float backgroundSize;
    public float viewZone = 10;
    private Transform cameraTransform;
    private Transform[] layers;
    private int downIndex;
    private int upIndex;
    public float paralaxSpeed;
    private float lastCameraY;

    public bool scrolling, paralax;

    private void Start()
    {
        cameraTransform = Camera.main.transform;
        lastCameraY = cameraTransform.position.y;
        layers = new Transform[transform.childCount];

        for (int i = 0; i < transform.childCount; i++)
        {
            layers[i] = transform.GetChild(i);
        }

        downIndex = 0;
        upIndex = layers.Length - 1;
    }

    private void Update()
    {
        if (paralax)
        {
            float deltaY = cameraTransform.position.y - lastCameraY;
            transform.position += Vector3.up * (deltaY * paralaxSpeed);
        }

        lastCameraY = cameraTransform.position.y;

        if (scrolling)
        {
            if (cameraTransform.position.y < (layers[downIndex]).transform.position.y + viewZone)
            {
                ScrollDown();
            }
            if (cameraTransform.position.y > (layers[upIndex]).transform.position.y - viewZone)
            {
                ScrollUp();
            }
        }
    }

    private void ScrollDown()
    {
        // Puts the top layer one backgroundSize below the bottom layer, with x and z set to zero.
        // For example, with three layers where the bottom is 0 and the top is 2, layer 2 becomes
        // the new bottom and index 1 becomes the new top.
        layers[upIndex].position = Vector3.up * (layers[downIndex].position.y - backgroundSize);
        downIndex = upIndex;
        upIndex--;
        if (upIndex < 0)
        {
            upIndex = layers.Length - 1;
        }
    }

    private void ScrollUp()
    {
        layers[downIndex].position = Vector3.up * (layers[upIndex].position.y + backgroundSize);
        upIndex = downIndex;
        downIndex++;
        if (downIndex == layers.Length)
        {
            downIndex = 0;
        }
    }
}
