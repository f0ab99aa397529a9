/*
 * Lets a UI element be dragged by moving it to the pointer's screen position on each drag event,
 * and logs when a drag starts and ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SabunDrag : MonoBehaviour,IDragHandler,IBeginDragHandler,IEndDragHandler
{
    private void Awake()
    {
    }

   

    public void OnBeginDrag(PointerEventData eventData)
    {
        Debug.Log("Suruklemeye basladi");
    }

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = eventData.position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        Debug.Log("Suruklemeyi bıraktı");
    }
}
