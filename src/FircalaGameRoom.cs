/*
 * Raises a shared happiness value and sets cat animator flags while the cat is petted. Petting
 * happens either by holding the left button over a Player-tagged collider or by dragging this
 * brush onto it. Drag events from the sibling Drag component swap the brush sprite and record
 * start and end actions.
 */
using UnityEngine;

public class FircalaGameRoom : MonoBehaviour
{
    private Drag drag;
    public float fillTime = 10f;

    private SpriteRenderer rend;
    public Animator catAnimator;
    public FloatVariable statusHappy;
    public ActionManager actionManager;

    public bool pettingStarted;

    void Start()
    {
        drag = GetComponent<Drag>();
        rend = GetComponent<SpriteRenderer>();

        drag.onDrag += OnDrag;
        drag.onDragStart += OnDragStart;
        drag.onDrop += OnDrop;
    }

    void Update()
    {
        // Hover petting is checked only when no drag is running, so a dragged brush is not also
        // counted as hover.
        if (drag.dragging == false)
        {
            Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            point.z = 0;

            Collider2D col = Physics2D.OverlapPoint(point);

            if (col != null && col.tag == "Player" && Input.GetMouseButton(0))
            {
                // The flag makes the start action and trigger fire once per press, not every
                // frame.
                if(!pettingStarted)
                {
                    //HappinessEvents
                    actionManager.SaveAction("GameRoomPetStart");
                    catAnimator.SetTrigger("HavluOnDragStartTrigger");
                    pettingStarted = true;
                }

                catAnimator.SetBool("HavluOnDragStart", true);
                // With fillTime 10, one second held adds 100 * 1 / 10 = 10, so a gain of 100 takes
                // ten seconds.
                statusHappy.Value += 100f * Time.deltaTime / fillTime;
                catAnimator.SetBool("HavluEnterCat", true);
            }
        }

        // Every left-button release clears pettingStarted; it records GameRoomPet only when hover
        // petting began, as a brush drop records its own.
        if (Input.GetMouseButtonUp(0))
        {
            catAnimator.SetBool("HavluOnDragStart", false);

            //HappinessEvents
            if (pettingStarted)
                actionManager.SaveAction("GameRoomPet");
            pettingStarted = false;
        }
    }

    void OnDragStart()
    {
        //HappinessEvents
        actionManager.SaveAction("GameRoomPetStart");
        catAnimator.SetTrigger("HavluOnDragStartTrigger");
    }

    void OnDrag()
    {
        // The tilted sprite is shown while dragging and the straight one on drop.
        rend.sprite = Resources.Load<Sprite>("Objects/GameRoomFircaTers");
        catAnimator.SetBool("HavluOnDragStart", true);
    }

    void OnDrop()
    {
        rend.sprite = Resources.Load<Sprite>("Objects/GameRoomFircaDuz");
        catAnimator.SetBool("HavluOnDragStart", false);

        //HappinessEvents
        actionManager.SaveAction("GameRoomPet");
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            // This is the same rate as hover petting, applied each frame the brush overlaps the
            // cat.
            statusHappy.Value += 100f * Time.deltaTime / fillTime;
            catAnimator.SetBool("HavluEnterCat", true);
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            catAnimator.SetBool("HavluEnterCat", false);
        }
    }
}
