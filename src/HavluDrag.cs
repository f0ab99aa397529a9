/*
 * Lets the player dry the pet by dragging a towel onto it, driven by the Drag component's events
 * and by trigger contact. A drag counts only when the wash value is above 20. While the towel
 * overlaps the Player, it fills the dry value and sets the cat's wet and swelled flags. After more
 * than two seconds of contact it gives 10 experience once per drag. Dropping the towel resets the
 * timer and the flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class HavluDrag : MonoBehaviour
{
    Drag drag;
    public float kurulamaSuresi;
    Collider2D col2D;
    public Animator catAnimator;
    public FloatVariable statusCleanDry;
    public FloatVariable experience;
    public ActionManager actionManager;
    public FloatVariable statusCleanWash;
    public bool done = false;
    public bool started = false;
    public float fillTime = 10;

    void Start()
    { 
        drag = GetComponent<Drag>();

        drag.onDragStart += OnStartDrag;
        drag.onDrag += OnDrag;
        drag.onDrop += OnDrop;
    }

    void Update()
    {
    }

    private void OnStartDrag()
    {
        if (statusCleanWash > 20)
        {

            started = true;
            catAnimator.SetBool("HavluOnDragStart", true);
            actionManager.SaveAction("CleanDryStart");
        }
    }

    private void OnDrag()
    {

    }

    void OnTriggerStay2D(Collider2D other)
    {

        if (other.tag == "Player" && started)
        {
            // Adds 25 points over fillTime seconds: with 10, that is 2.5 per second.
            statusCleanDry.Value += 25 * Time.deltaTime / fillTime;
            Debug.Log("havlu");
            kurulamaSuresi += Time.deltaTime;
            WhiteCatController.instance.isCatWet = false;
            WhiteCatController.instance.isCatSwelled = true;

            // The timer keeps running across separate contacts within one drag, and done blocks a
            // second reward until OnDrop clears it.
            if (kurulamaSuresi > 2 && !done)
            {
                experience.Value += 10;
                TaskManager.instance.WinCoinParticleControl();
                kurulamaSuresi = 0;
                done = true;
                catAnimator.SetBool("HavluEnterCat", true);
            }
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player" && started)
        {
            catAnimator.SetBool("HavluEnterCat", false);
        }
    }

    private void OnDrop()
    {
        if (started)
        {
            actionManager.SaveAction("CleanDry");
            catAnimator.SetBool("HavluOnDragStart", false);
            kurulamaSuresi = 0;
            done = false;
            started = false;
        }
    }
}
