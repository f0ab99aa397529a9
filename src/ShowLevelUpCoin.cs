using UnityEngine;
using UnityEngine.UI;

public class ShowLevelUpCoin : MonoBehaviour
{
    private Text text;
    LevelUpPanelController levelUp;
    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Rewritten every frame, so a new giftCoin shows without extra calls.
        text.text = "+" + LevelUpPanelController.instance.giftCoin;
    }
}
