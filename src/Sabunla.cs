/*
 * Soaps the pet while the attached Drag component is dragged. Each drag callback drops foam onto
 * Player colliders under a random point of this object, and Update raises the cleanliness value
 * while a drag is active. Enough soaping time grants experience and a coin reward once per drag,
 * and dropping resets the timer and records the action.
 */
using UnityEngine;


public class Sabunla : MonoBehaviour
{
    public GameObject kopuk;
    public GameObject sabunKopuguParticle;
    public GameObject sabunKopugu;
    public GameObject sabunGolge;
    public bool kopukVarMi;
    public float sabunlamaSuresi;
    private Drag drag;
    private Collider2D col2D;
    public FloatVariable statusCleanBubble;
    public FloatVariable experience;
    public ActionManager actionManager;
    public bool started = false;
    public bool done = false;
    public float fillTime = 10.0f;


    private void Start()
    {
        drag = GetComponent<Drag>();
        col2D = GetComponent<Collider2D>();
        drag.onDrag += OnDrag;
        drag.onDragStart += OnDragStart;
        drag.onDrop += SureyiSifirla;
    }

    private void OnDragStart()
    {
        started = true;
        actionManager.SaveAction("CleanBubbleStart");
    }

    private void OnDrag()
    {
        sabunGolge.SetActive(false);
        Vector3 min = col2D.bounds.min;
        Vector3 max = col2D.bounds.max;
        // Random point in this collider's bounding box, kept only if it falls inside the
        // collider's actual shape.
        Vector3 point = new Vector3(Random.Range(min.x, max.x), Random.Range(min.y, max.y), 0);

        if (col2D.OverlapPoint(new Vector2(point.x, point.y)))
        {
            // A zero-direction RaycastAll returns every collider containing the point.
            RaycastHit2D[] hits = Physics2D.RaycastAll(new Vector2(point.x, point.y), Vector2.zero);


            foreach (RaycastHit2D hit in hits)
            {
                if (hit.collider.tag == "Player")
                {
                    GameObject kopukInst = Instantiate(kopuk, point, Quaternion.identity);
                    var relativeScript = kopukInst.GetComponent<RelativeKopuk>();
                    relativeScript.parent = hit.collider.transform;
                    // Stored in the Player's local space so RelativeKopuk keeps the foam on that
                    // spot.
                    relativeScript.relativePosition = hit.collider.transform.InverseTransformPoint(point);
                    // Grows by the frame time for each Player collider hit, so the threshold of 2
                    // measures soaping time.
                    sabunlamaSuresi += 1.0f * Time.deltaTime;


                }
            }
        }
        else
        {
            kopukVarMi = false;
        }
    }

    public void SureyiSifirla()
    {
        sabunlamaSuresi = 0f;
        started = false;
        done = false;
        sabunGolge.SetActive(true);
        actionManager.SaveAction("CleanBubble");
    }
    
    public void RiseStatusClean()
    {
        // Adds 25 per fillTime seconds of dragging; with fillTime 10 that is 2.5 per second.
        statusCleanBubble.Value += 25f*Time.deltaTime/fillTime;
        if (sabunlamaSuresi > 2 && !done)
        {
            experience.Value += 10;
            TaskManager.instance.WinCoinParticleControl();
            Debug.Log("sabun tamamlandı");
            done = true;
        }
    }

    private void Update()
    {
        if (started)
        {
            RiseStatusClean();
            // Any object named BathKopuk(Clone) in the scene switches the particle on.
            sabunKopugu = GameObject.Find("BathKopuk(Clone)");
            if (sabunKopugu != null)
            {
                kopukVarMi = true;
                sabunKopuguParticle.SetActive(true);
            }
            else
            {
                kopukVarMi = false;
                sabunKopuguParticle.SetActive(false);
            }
        }  
    }
}
