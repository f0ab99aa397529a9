using UnityEngine;

/// <summary>
/// Runs in edit mode too, so the editor view matches the game.
/// </summary>
[ExecuteInEditMode]
public class CameraFixedWidth : MonoBehaviour
{
    public float width = 5.0f;
    Camera FixedCamera;
    // Start is called before the first frame update
    void Start()
    {
        FixedCamera = GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps the visible width fixed: orthographicSize is half the height, so width 5 at a 0.5
        // aspect gives size 10.
        FixedCamera.orthographicSize = width / FixedCamera.aspect;
    }
}
