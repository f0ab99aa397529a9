/*
 * Runs a slicing round that lets the player continue once after a game over by watching a rewarded
 * ad. The slice, coin and diamond totals are written to PlayerPrefs every frame and read back in
 * Start, so reloading the scene after the reward carries the round on instead of starting at zero.
 * NinjaIsRewarded keeps the fact that the continue was used across that reload. RestartGame and
 * ReturnMainGame pay out through AddSuccesses and then clear the flag and the saved totals. Misses
 * are not saved, so a continued round starts again with all hearts.
 */
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class YedekNinja : MonoBehaviour
{
    /// <summary>
    /// Set again in Awake on each scene load, including the reload that follows a reward.
    /// </summary>
    public static YedekNinja instance;
    
    [Header("Panels")]
    public GameObject RewardToContinuePanel;
    public GameObject FinishGamePanel;
    public GameObject PausePanel;
    /// <summary>
    /// True once the single continue has been used in this round.
    /// </summary>
    public bool isRewarded = false;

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
    public int failedFood = 0;

    public IntVariable coin;
    public IntVariable diamond;
    public FloatVariable experience;
    public AdsManager adsManager;
    public ActionManager actionManager;

    private void Awake()
    {
        instance = this;
        slicedRecord = PlayerPrefs.GetInt("NinjaRecord",0);
    }

    void Start()
    {
        Time.timeScale = 1f;
        // Any stored value other than 0 or 1 leaves isRewarded at its default of false.
        int temp = PlayerPrefs.GetInt("NinjaIsRewarded", 0);
        if (temp == 1)
        {
            isRewarded = true;
        }else if (temp == 0)
        {
            isRewarded = false;
        }
        
        // GetInt returns 0 for a missing key, so a first round starts from zero. After a reward,
        // this brings back the totals from before the reload, e.g. 30 slices and 5 coins.
        lastSlicedFood = PlayerPrefs.GetInt("LastSlicedFood");
        slicedFood = lastSlicedFood;
        
        lastNinjaCoin = PlayerPrefs.GetInt("LastNinjaCoin");
        ninjaCoin = lastNinjaCoin;
        
        lastNinjaDiamond = PlayerPrefs.GetInt("LastNinjaDiamond");
        ninjaDiamond = lastNinjaDiamond;
    }

    void Update()
    {
        // Writing every frame keeps the saved totals equal to the live ones, so a reload at any
        // moment restores what was on screen.
        lastSlicedFood = slicedFood;
        PlayerPrefs.SetInt("LastSlicedFood", lastSlicedFood);
        
        lastNinjaCoin = ninjaCoin;
        PlayerPrefs.SetInt("LastNinjaCoin", lastNinjaCoin);
        
        lastNinjaDiamond = ninjaDiamond;
        PlayerPrefs.SetInt("LastNinjaDiamond", lastNinjaDiamond);

        if (slicedRecord < slicedFood)
        {
            slicedRecord = slicedFood;
            PlayerPrefs.SetInt("NinjaRecord", slicedRecord);
        }
        

        // The null checks stop a heart from being destroyed again, because a destroyed object
        // compares equal to null on later frames.
        if (failedFood==1 && heart1 != null)
        {
            Destroy(heart1.gameObject);
        }
        if (failedFood==2 && heart2 != null)
        {
            Destroy(heart2.gameObject);
        }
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
        blade.SetActive(false);
        
        // The continue offer appears only for the first game over of a round and only when
        // IsRewardedVideoReady returns true; otherwise the finish panel shows.
        if (!isRewarded && adsManager.IsRewardedVideoReady())
        {
            RewardToContinuePanel.SetActive(true);
        }else
        {
            FinishGamePanel.SetActive(true);
        }
    }

    /// <summary>
    /// Pays out at once, then clears the saved state after a half-second delay. Time.timeScale is
    /// set to 1 so that the coroutine's WaitForSeconds can elapse even when this is called from the
    /// pause panel.
    /// </summary>
    public void RestartGame()
    {
        AddSuccesses();
        PlayerPrefs.SetInt("NinjaIsRewarded", 0);
        isRewarded = false;
        StartCoroutine(RestartCoroutine());
        PausePanel.SetActive(false);
        Time.timeScale = 1f;
    }
    
    /// <summary>
    /// The saved totals are zeroed before the reload so that the next Start begins a fresh round.
    /// </summary>
    IEnumerator RestartCoroutine()
    {
        yield return new WaitForSeconds(0.5f);
        PlayerPrefs.SetInt("LastSlicedFood", 0);
        PlayerPrefs.SetInt("LastNinjaCoin", 0);
        PlayerPrefs.SetInt("LastNinjaDiamond", 0);
        failedFood = 0;
        slicedFood = 0;
        ninjaCoin = 0;
        ninjaDiamond = 0;
        blade.SetActive(true);
        Time.timeScale = 1f;
        SceneManager.LoadScene("NinjaGame");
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
    /// Marks the continue as used, writes the last totals and reloads the current scene by build
    /// index; Start in the reloaded scene restores them.
    /// </summary>
    private void Rewarded(Reward odul)
    {
        RewardToContinuePanel.SetActive(false);
        blade.SetActive(true);
        isRewarded = true;
        PlayerPrefs.SetInt("NinjaIsRewarded", 1);
        PlayerPrefs.SetInt("LastSlicedFood", lastSlicedFood);
        PlayerPrefs.SetInt("LastNinjaCoin", lastNinjaCoin);
        PlayerPrefs.SetInt("LastNinjaDiamond", lastNinjaDiamond);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Declining leads to the normal finish panel without marking the continue as used.
    /// </summary>
    public void CloseRewardOffer()
    {
        RewardToContinuePanel.SetActive(false);
        FinishGamePanel.SetActive(true);
    }

    /// <summary>
    /// Pays out at once. The saved totals and the flag are cleared half a second later, just before
    /// RoomGame loads, and the time scale is reset first so that the wait is not frozen by a pause.
    /// </summary>
    public void ReturnMainGame()
    {
        AddSuccesses();
        Time.timeScale = 1f;
        StartCoroutine(ReturnMainGameCoroutine());
    }

    IEnumerator ReturnMainGameCoroutine()
    {
        yield return new WaitForSeconds(0.5f);
        PlayerPrefs.SetInt("LastSlicedFood", 0);
        PlayerPrefs.SetInt("LastNinjaCoin", 0);
        PlayerPrefs.SetInt("LastNinjaDiamond", 0);
        PlayerPrefs.SetInt("NinjaIsRewarded", 0);
        SceneManager.LoadScene("RoomGame");
        Time.timeScale = 1f;
        failedFood = 0;
        slicedFood = 0;
        ninjaCoin = 0;
        ninjaDiamond = 0;

    }

    /// <summary>
    /// Credits coins, diamonds and one experience point per slice; e.g. 25 slices and 3 coins add 3
    /// coins and 25 experience. No other stats change here.
    /// </summary>
    public void AddSuccesses()
    {
        coin.Value += ninjaCoin;
        diamond.Value += ninjaDiamond;
        var experienceadd = slicedFood;
        experience.Value += experienceadd;
        // The list holds the three int totals.
        actionManager.SaveAction("NinjaGameReward", new List<object> { ninjaCoin, ninjaDiamond, slicedFood });
        Debug.Log(ninjaCoin + "Coin" + ninjaDiamond + "Elmas" + slicedFood +"Exp");
    }

    /// <summary>
    /// Every combo here needs isCombo to be false, so a higher combo cannot replace a lower banner
    /// that is still showing, and a rejected combo adds no bonus.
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
        if (!isCombo)
        {
            Debug.Log("Combo4");
            isCombo = true;
            comboFour.SetActive(true);
            comboThree.SetActive(false);
            StartCoroutine(ComboFourDestroy());
            SliceCounter(15);
        }
    }
    
    public void ComboFive()
    {
        if (!isCombo)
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
    /// Each timer frees the combo slot and hides its banner after 3 seconds of scaled time.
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
