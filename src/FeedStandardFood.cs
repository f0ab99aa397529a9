using UnityEngine;

/// <summary>
/// The food bowl: each drop on the cat eats one portion while any is left.
/// </summary>
public class FeedStandardFood : MonoBehaviour
{
    private Drag drag;
    /// <summary>
    /// Portions left in the bowl; the vet's rewarded ad fills it with 4.
    /// </summary>
    public IntVariable state;
    public FloatVariable foodStandard;
    /// <summary>
    /// Four portions of 15 fill the 60-point standard food part.
    /// </summary>
    public float portion = 15f;
    public ActionManager actionManager;

    void Start()
    {
        drag = GetComponent<Drag>();
        drag.onDrag += OnDrag;
        drag.onDrop += OnDrop;
    }

    void OnDrag()
    {
        WhiteCatController.instance.FoodOnDrag();
    }

    void OnDrop()
    {
        if (state > 0 && FeedPrizeFood.IsOnCat(transform.position))
        {
            state.Value -= 1;
            foodStandard.Value += portion;
            WhiteCatController.instance.FoodOnDropInMouth();
            actionManager.SaveAction("FeedStandardFood");
        }
        else
        {
            WhiteCatController.instance.FoodOnDrop();
        }
    }
}
