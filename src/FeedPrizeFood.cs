using UnityEngine;

/// <summary>
/// The treat shown by SelectTreat: dropped on the cat it raises the treat food and is used up.
/// </summary>
public class FeedPrizeFood : MonoBehaviour
{
    private Drag drag;
    private ItemInfo item;
    public FloatVariable foodTreat;
    public ItemManager itemManager;
    public ActionManager actionManager;
    public UnityEngine.Events.UnityAction onFeed;

    void Start()
    {
        drag = GetComponent<Drag>();
        drag.onDrag += OnDrag;
        drag.onDrop += OnDrop;
    }

    public void SetFood(ItemInfo item)
    {
        this.item = item;
        GetComponent<SpriteRenderer>().sprite = item.sprite;
    }

    void OnDrag()
    {
        WhiteCatController.instance.FoodOnDrag();
    }

    void OnDrop()
    {
        if (IsOnCat(transform.position))
        {
            foodTreat.Value += item.amount;
            itemManager.OwnedFoods.Remove(item);
            WhiteCatController.instance.FoodOnDropInMouth();
            actionManager.SaveAction("FeedPrizeFood", item.name);
            if (onFeed != null) onFeed();
        }
        else
        {
            WhiteCatController.instance.FoodOnDrop();
        }
    }

    /// <summary>
    /// A zero-length ray returns every collider at the point; the cat is the "Player"-tagged one.
    /// </summary>
    public static bool IsOnCat(Vector2 point)
    {
        foreach (RaycastHit2D hit in Physics2D.RaycastAll(point, Vector2.zero))
        {
            if (hit.collider.tag == "Player")
            {
                return true;
            }
        }
        return false;
    }
}
