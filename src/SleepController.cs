/*
 * Mirrors a shared sleeping flag onto the scene: while the flag is set, the cat object is hidden
 * and the sleep particle effect is shown, and the reverse otherwise. While enabled it subscribes
 * to the flag's change event, applies the current state right away, and finds missing references
 * by type or by name.
 */
using UnityEngine;

public class SleepController : MonoBehaviour
{
    public BoolVariable isSleeping;
    public GameObject cat;
    public GameObject sleepZParticles;

    private void OnEnable()
    {
        isSleeping.OnChange += OnChange;
        if (cat == null)
        {
            cat = FindObjectOfType<WhiteCatController>().gameObject;
        }

        OnChange();
    }

    private void OnChange()
    {
        if (sleepZParticles == null)
        {
            sleepZParticles = GameObject.Find("SleepZParticleSystem");
        }

        // Try again in case we didn't do this lazily
        if (cat == null)
        {
            cat = FindObjectOfType<WhiteCatController>().gameObject;
        }

        cat.SetActive(!isSleeping);
        sleepZParticles.SetActive(isSleeping);
    }

    private void OnDisable()
    {
        isSleeping.OnChange -= OnChange;
    }
}
