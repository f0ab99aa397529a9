/*
 * Cycles the shown treat through the owned foods on each click of the attached SpriteButton, and
 * refreshes after feeding. With no owned foods it hides the feeder and its sprite and shows the
 * buy button instead.
 */
using UnityEngine;

public class SelectTreat : MonoBehaviour
{
    private int index = 0;
    public GameObject buyButton;
    public FeedPrizeFood fpf;
    private SpriteButton button;
    public ItemManager itemManager;

    // Start is called before the first frame update
    void Start()
    {
        button = GetComponent<SpriteButton>();
        button.onClick += Next;
        UpdateFood();
        fpf.onFeed += UpdateFood;
    }

    void Next()
    {
        index++;
        UpdateFood();
    }

    void UpdateFood()
    {
        if (itemManager.OwnedFoods.Count > 0)
        {   
            // Wraps the index into range, also after the list shrinks; index 3 with 3 foods
            // becomes 0.
            index %= itemManager.OwnedFoods.Count;
            fpf.SetFood(itemManager.OwnedFoods[index]);
            buyButton.SetActive(false);
            fpf.gameObject.SetActive(true);
            GetComponentInChildren<SpriteRenderer>().enabled = true;
        }
        else
        {
            buyButton.SetActive(true);
            fpf.gameObject.SetActive(false);
            GetComponentInChildren<SpriteRenderer>().enabled = false; 
        }
    }
}
