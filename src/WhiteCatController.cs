/*
 * Drives the cat's visual states. Three flags decide whether the dirt, wet and swollen overlay
 * objects are shown, and Update applies them every frame, fading shown overlays in with a
 * smooth-stepped alpha over duration seconds counted from Start. Public methods switch the wet
 * flag and fire animator triggers for dragging and dropping food. The instance field, set in
 * Start, exposes the last started cat globally.
 */
using UnityEngine;

/// <summary>
/// Serializable wrapper so that a list of dirt overlay objects can be filled in the Inspector.
/// </summary>
[System.Serializable]
public class DirtyCat
{
    public GameObject dirtyObjects;
}

[System.Serializable]
public class WetCat
{
    public GameObject wetObjects;
}

[System.Serializable]
public class SwelledCat
{
    public GameObject swelledObjects;
}

public class WhiteCatController : MonoBehaviour
{

    public static WhiteCatController instance;
    Animator animator;

    public DirtyCat[] dirtyCat;
    public WetCat[] wetCat;
    public SwelledCat[] swelledCat;

    public bool isCatDirty;
    public bool isCatWet;
    public bool isCatSwelled;

    public FloatVariable cleanDry, cleanWash, cleanComb, cleanBubble, cleanCat;

    public GameObject biyikSol, biyikSag;

    public float min;
    public float max = 1f;
    float startTime;
    public float duration = 6f;

    void Start()
    {
        instance = this;
        animator = GetComponent<Animator>();
        startTime = Time.time;

    }

    // Update is called once per frame
    void Update()
    {
        if (isCatDirty == true)
        {
            foreach (DirtyCat dirty in dirtyCat)
            {
                dirty.dirtyObjects.SetActive(true);
                // t runs from 0 at Start to 1 after duration seconds, and SmoothStep clamps it.
                // With min 0, max 1 and duration 6, alpha is 0.5 at 3 seconds and stays at 1 after
                // 6 seconds.
                float t = (Time.time - startTime) / duration;
                dirty.dirtyObjects.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, Mathf.SmoothStep(min, max, t));
            }
        }
        else
        {
            foreach (DirtyCat dirty in dirtyCat)
            {
                dirty.dirtyObjects.SetActive(false);
                float t = (Time.time - startTime) / duration;
                dirty.dirtyObjects.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, Mathf.SmoothStep(max, min, t));
            }
        }

        if (isCatWet == true)
        {
            foreach (WetCat wet in wetCat)
            {
                wet.wetObjects.SetActive(true);
                float t = (Time.time - startTime) / duration;
                wet.wetObjects.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, Mathf.SmoothStep(min, max, t));
                // Whiskers are hidden while the cat is wet and restored when it is dry; if the
                // wetCat array is empty, they are never toggled.
                biyikSag.SetActive(false);
                biyikSol.SetActive(false);
            }
        }
        else if (isCatWet == false)
        {
            foreach (WetCat wet in wetCat)
            {
                wet.wetObjects.SetActive(false);
                biyikSag.SetActive(true);
                biyikSol.SetActive(true);
            }
        }

        if (isCatSwelled == true)
        {
            foreach (SwelledCat swelled in swelledCat)
            {
                swelled.swelledObjects.SetActive(true);
                float t = (Time.time - startTime) / duration;
                swelled.swelledObjects.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, Mathf.SmoothStep(min, max, t));
            }
        }
        else
        {
            foreach (SwelledCat swelled in swelledCat)
            {
                swelled.swelledObjects.SetActive(false);
            }
        }
    }

    #region Food
    public void GetWet()
    {
        isCatWet = true;
    }
    public void GetDry()
    {
        isCatWet = false;
    }

    public void FoodOnDrag()
    {
        animator.SetTrigger("FoodOnDrag");
    }

    public void FoodOnDrop()
    {
        animator.SetTrigger("FoodOnDrop");
    }

    public void FoodOnDropInMouth()
    {
        // Unlike the two triggers above, this sets a bool that stays true, and nothing in this
        // class clears it.
        animator.SetBool("FoodOnDropInMouth", true);
    }

    #endregion
}
