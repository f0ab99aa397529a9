using UnityEngine;

/// <summary>
/// Lets a world sprite with a 2D collider be dragged with the mouse; on release it goes back to
/// where the drag started.
/// </summary>
public class Drag : MonoBehaviour
{
    public UnityEngine.Events.UnityAction onDragStart;
    public UnityEngine.Events.UnityAction onDrag;
    public UnityEngine.Events.UnityAction onDrop;
    public bool dragging;
    private Vector3 startPosition;
    private Collider2D col2D;

    void Awake()
    {
        col2D = GetComponent<Collider2D>();
    }

    void Update()
    {
        Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousePosition.z = 0;

        // A drag starts only with a press over the sprite.
        if (!dragging && Input.GetMouseButtonDown(0) && col2D.OverlapPoint(new Vector2(mousePosition.x, mousePosition.y)))
        {
            dragging = true;
            startPosition = transform.position;
            if (onDragStart != null) onDragStart();
        }

        if (dragging)
        {
            if (Input.GetMouseButton(0))
            {
                transform.position = mousePosition;
                if (onDrag != null) onDrag();
            }
            else
            {
                // onDrop runs before the sprite goes back, so handlers see where it was dropped.
                dragging = false;
                if (onDrop != null) onDrop();
                transform.position = startPosition;
            }
        }
    }
}
