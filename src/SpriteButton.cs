/*
 * Gives a sprite with a 2D collider button behaviour by polling the mouse every frame. The cursor
 * counts as over the sprite only when it lies inside the collider and no UI graphic is under it,
 * and over, out, down, up and click callbacks are raised from that state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SpriteButton : MonoBehaviour
{
    public bool mouseOver;
    public bool mouseDown;
    public bool clickStart;
    private Collider2D col2D;

    public UnityEngine.Events.UnityAction onMouseDown;
    public UnityEngine.Events.UnityAction onMouseUp;
    public UnityEngine.Events.UnityAction onMouseOver;
    public UnityEngine.Events.UnityAction onMouseOut;
    public UnityEngine.Events.UnityAction onClick;

    // Start is called before the first frame update
    void Awake()
    {
        col2D = GetComponent<Collider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // The main camera turns the screen cursor into world space; z is zeroed so only the 2D
        // position is tested.
        Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousePosition.z = 0;
        EventSystem eventSystem = FindObjectOfType<EventSystem>();
        GraphicRaycaster graphicRaycaster = FindObjectOfType<GraphicRaycaster>();
        PointerEventData pointerEventData = new PointerEventData(eventSystem);
        pointerEventData.position = Input.mousePosition;
        List<RaycastResult> results = new List<RaycastResult>();
        // A single GraphicRaycaster found in the scene is queried; any UI hit there counts as the
        // cursor being off the sprite.
        graphicRaycaster.Raycast(pointerEventData, results);
        
        if (col2D.OverlapPoint(new Vector2(mousePosition.x, mousePosition.y))  && results.Count == 0)
        {
            // Over and out fire only when the state changes, not on every frame.
            if (!mouseOver && onMouseOver != null)
            {
                onMouseOver.Invoke();
            }
            mouseOver = true;

            // Re-entering while the press that began here is still held restores the pressed
            // state.
            if (clickStart)
            {
                mouseDown = true;
            }
        }
        else 
        {
            if (mouseOver && onMouseOut != null)
            {
                onMouseOut.Invoke();
            }
            mouseOver = false;
            mouseDown = false;
        }
        
        if (mouseOver && Input.GetMouseButtonDown(0))
        {
            clickStart = true;
            mouseDown = true;
            if (onMouseDown != null)
            {
                onMouseDown.Invoke();
            }
        }
        // Up fires on any release; a click needs the press to have started on this sprite and the
        // release to happen over it.
        if (Input.GetMouseButtonUp(0))
        {
            if(onMouseUp != null)
            {
                onMouseUp.Invoke();
            }
            if (mouseOver && clickStart)
            {
                if (onClick != null)
                {
                    onClick.Invoke();
                }
            }
            mouseDown = false;
            clickStart = false;
        }
    }


}
