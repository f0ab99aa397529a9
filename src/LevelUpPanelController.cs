/*
 * Opens the level-up panel whenever the shared level variable reports a change. It pays that
 * level's coin and diamond gifts from a per-level list, applies the level's effects, and records
 * the event through the action manager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class LevelUpInfo {
    public int giftCoin;
    public int giftDiamond;
    public List<IncrementVariable> effects = new List<IncrementVariable>();
}

public class LevelUpPanelController : MonoBehaviour
{

    public static LevelUpPanelController instance;
    public GameObject levelUpPanel;
    public Text diamondText;
    public Text coinText;
    public int giftCoin = 200;
    public int giftDiamond = 10;
    public Text vitaminText;

    public IntVariable coin;
    public IntVariable diamond;
    public IntVariable level;
    public ActionManager actionManager;
    public List<LevelUpInfo> levelUpInfo = new List<LevelUpInfo>();

    // Start is called before the first frame update
    void Start()
    {

        instance = this;
        level.OnChange += OpenLevelUpPanel;

    }

    void OnDisable()
    {
        level.OnChange -= OpenLevelUpPanel;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OpenLevelUpPanel()
    {
        Debug.Log("level up");
        levelUpPanel.SetActive(true);
        // Runs before the payment because it overwrites giftCoin and giftDiamond, replacing the
        // inspector defaults with the list's values.
        CalculateToCoinLevelUp();
        coin.Value += giftCoin;
        diamond.Value += giftDiamond;

        actionManager.SaveAction("LevelUp", level.Value);

        coinText.text = "+" + giftCoin;
        diamondText.text = "+" + giftDiamond;
    }

    public void CalculateToCoinLevelUp()
    {
        // The entry index is the level minus one, so reaching level 2 reads entry 1; the list
        // needs as many entries as the highest level reached.
        giftCoin = levelUpInfo[level - 1].giftCoin;
        giftDiamond = levelUpInfo[level - 1].giftDiamond;

        foreach(var effect in levelUpInfo[level - 1].effects) {
            effect.Apply();
        }
    }
}
