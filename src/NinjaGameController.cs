/*
 * Runs one round of a slicing minigame. Spawned objects and combos raise slicedFood through
 * SliceCounter, and misses raise failedFood through FailedFood. Update turns those counters into a
 * saved best score, removed hearts and a finish panel. When the player restarts or returns to the
 * room scene, AddSuccesses moves the round's coins, diamonds and slice count into shared variable
 * assets and records them through the ActionManager, while a rewarded ad doubles the round's coin
 * and diamond totals first.
 */
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class NinjaGameController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so that spawned objects and labels can reach the controller from their Start
    /// onward; an Awake in any other instance overwrites it.
    /// </summary>
    public static NinjaGameController instance;
    [Header("Panels")]
    public GameObject RewardToContinuePanel;
    public GameObject FinishGamePanel;
    public GameObject PausePanel;
    public bool isRewarded = false;
    public bool doubleReward = false;

    [Header("Hearts")] 
    public GameObject heart1;
    public GameObject heart2;
    public GameObject heart3;

    [Header("Combos")] 
    public GameObject comboThree; 
    public GameObject comboFour;
    public GameObject comboFive;
    public bool isCombo = false;
    
    [Header("Game")]
    public GameObject blade;
    public int ninjaCoin = 0;
    public int ninjaDiamond = 0;
    public int lastNinjaCoin = 0;
    public int lastNinjaDiamond = 0;
    public int slicedFood = 0;
    public int lastSlicedFood = 0;
    public int slicedRecord;
    /// <summary>
    /// Update reads 1 and 2 as lost hearts and 3 as game over.
    /// </summary>
    public int failedFood = 0;

    public IntVariable coin;
    public IntVariable diamond;
    public FloatVariable experience;
    public FloatVariable happy;
    public FloatVariable sleep;
    public FloatVariable foodTreat;
    public FloatVariable cleanBubble;
    public FloatVariable cleanComb;
    public FloatVariable cleanDry;
    public FloatVariable cleanWash;
    public AdsManager adsManager;
    public ActionManager actionManager;

    private void Awake()
    {
        instance = this;
        slicedRecord = PlayerPrefs.GetInt("NinjaRecord",0);
    }

    void Start()
    {
        // Time.timeScale is global and survives scene loads, so this keeps a pause from a previous
        // scene from carrying into a new round.
        Time.timeScale = 1f;
    }

    void Update()
    {
        // Saves the best score in the frame the live count passes it, e.g. a record of 40 and 41
        // slices writes 41.
        if (slicedRecord < slicedFood)
        {
            slicedRecord = slicedFood;
            PlayerPrefs.SetInt("NinjaRecord", slicedRecord);
        }
        
        

        // The null checks stop a heart from being destroyed again, since Unity reports a destroyed
        // object as null on later frames.
        if (failedFood==1 && heart1 != null)
        {
            Destroy(heart1.gameObject);
        }
        if (failedFood==2 && heart2 != null)
        {
            Destroy(heart2.gameObject);
        }
        // Three misses show the finish panel; heart3 is left in place.
        if (failedFood==3)
        {
            NinjaGameOver();
        }
    }

    public void SliceCounter(int amount)
    {
        slicedFood += amount;
    }

    public void FailedFood(int amount)
    {
        failedFood += amount;
    }

    public void NinjaGameOver()
    {
        FinishGamePanel.SetActive(true);
        blade.SetActive(false);
    }

    /// <summary>
    /// Pays out first, because the scene load discards this controller and its counters.
    /// </summary>
    public void RestartGame()
    {
        AddSuccesses();
        PausePanel.SetActive(false);
        Time.timeScale = 1f;
        SceneManager.LoadScene("NinjaGame");
        blade.SetActive(true);
    }

    public void PauseGame()
    {
        Time.timeScale = 0f;
        blade.SetActive(false);
        PausePanel.SetActive(true);
    }

    public void ContinueGame()
    {
        blade.SetActive(true);
        Time.timeScale = 1f;
        PausePanel.SetActive(false);
    }

    public void LoadAd()
    {
        adsManager.ShowRewardedAd(Rewarded);
    }


    /// <summary>
    /// Doubles the round totals, e.g. 7 coins and 2 diamonds become 14 and 4.
    /// </summary>
    private void Rewarded(Reward odul)
    {
        doubleReward = true;
        ninjaCoin = ninjaCoin * 2;
        ninjaDiamond = ninjaDiamond * 2;

    }

    public void ReturnMainGame()
    {
        AddSuccesses();
        SceneManager.LoadScene("RoomGame");
    }

    /// <summary>
    /// Each slice adds 1 experience and 0.1 happiness, and removes 0.1 sleep and food and 0.05 from
    /// each of the four clean values, so 40 slices give +40, +4, -4, -4 and -2 each; no limit is
    /// applied here.
    /// </summary>
    public void AddSuccesses()
    {
        coin.Value += ninjaCoin;
        diamond.Value += ninjaDiamond;
        var experienceadd = slicedFood;
        experience.Value += experienceadd;
        // The f suffix forces float division: 15 slices give 1.5, where integer division would
        // give 1.
        happy.Value += (slicedFood/10f);
        sleep.Value -= (slicedFood / 10f);
        foodTreat.Value -= (slicedFood / 10f);
        cleanBubble.Value -=(slicedFood / 20f);
        cleanComb.Value -= (slicedFood / 20f);
        cleanDry.Value -= (slicedFood / 20f);
        cleanWash.Value -= (slicedFood / 20f);
        // The list holds the two int totals first, then the variable objects themselves rather
        // than their values.
        actionManager.SaveAction("NinjaGameReward", new List<object> { ninjaCoin, ninjaDiamond, experience, happy, sleep,foodTreat,cleanBubble,cleanComb,cleanDry,cleanWash });
        Debug.Log(ninjaCoin + "Coin" + ninjaDiamond + "Elmas" + slicedFood +"Exp");
    }

    /// <summary>
    /// All combos share isCombo. A combo three that arrives while any banner is showing is dropped
    /// along with its 10 bonus slices.
    /// </summary>
    public void ComboThree()
    {
        if (!isCombo)
        {
            Debug.Log("Combo3");
            isCombo = true;
            comboThree.SetActive(true);
            StartCoroutine(ComboThreeDestroy());
            SliceCounter(10);
        }
    }

    public void ComboFour()
    {
        // A higher combo takes over from a lower one that is still shown.
        if (!isCombo || comboThree.activeSelf)
        {
            Debug.Log("Combo4");
            isCombo = true;
            comboFour.SetActive(true);
            comboThree.SetActive(false);
            StartCoroutine(ComboFourDestroy());
            SliceCounter(15);
        }
    }
    
    /// <summary>
    /// Replaces a showing three or four banner and adds the largest bonus, 25.
    /// </summary>
    public void ComboFive()
    {
        if (!isCombo || comboThree.activeSelf || comboFour.activeSelf)
        {
            Debug.Log("Combo5");
            isCombo = true;
            comboFive.SetActive(true);
            comboThree.SetActive(false);
            comboFour.SetActive(false);
            StartCoroutine(ComboFiveDestroy());
            SliceCounter(25);
        }
    }

    /// <summary>
    /// Each timer clears isCombo and hides its own banner after 3 seconds of scaled time, so the
    /// wait is frozen while paused.
    /// </summary>
    IEnumerator ComboThreeDestroy()
    {
        yield return new WaitForSeconds(3f);
        isCombo = false;
        comboThree.SetActive(false);
    }
    IEnumerator ComboFourDestroy()
    {
        yield return new WaitForSeconds(3f);
        isCombo = false;
        comboFour.SetActive(false);
    }
    IEnumerator ComboFiveDestroy()
    {
        yield return new WaitForSeconds(3f);
        isCombo = false;
        comboFive.SetActive(false);
    }
}
