/*
 * Holds the mini-game's run state through a static instance: the jumps, coins and diamonds
 * collected in this run, and the best jump count kept in PlayerPrefs. Update raises and saves the
 * record as soon as the current jump count exceeds it. Restart and ReturnMainGame first call
 * AddSuccesses, which adds the run's coins and diamonds to the shared currencies and turns jumps
 * into stat changes, and then load a scene. Pausing and continuing toggle the global time scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ZipZipGameController : MonoBehaviour
{
    public static ZipZipGameController instance;
    public GameObject RewardToContinuePanel;
    public GameObject FinishGamePanel;
    public GameObject PausePanel;
    public GameObject startGround;
    public bool isRewarded;
    public int ZipCoin;
    public int ZipDiamond;
    public int ZipJumpRecord;
    public int ZipJump;

    public int lastJumpCount;
    public int lastCoin;
    public int lastDiamond;

    public IntVariable coin,diamond;
    public FloatVariable experience,happy,sleep,foodTreat,cleanBubble,cleanComb,cleanDry,cleanWash;
    public ActionManager actionManager;

    private void Awake()
    {
        // Assigned in Awake so that scripts using instance in their Start, such as the cat, find
        // it already set.
        instance = this;
        ZipJumpRecord = PlayerPrefs.GetInt("ZipRecord", 0);
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (ZipJumpRecord<ZipJump) 
        {
            ZipJumpRecord=ZipJump;
            PlayerPrefs.SetInt("ZipRecord", ZipJumpRecord);
        }
        
    }

    public void JumpCounter(int amount)
    {
        ZipJump += amount;
    }

    public void GameOver()
    {

        FinishGamePanel.SetActive(true);
    }

    public void Restart()
    {
        AddSuccesses();
        // Time.timeScale is global and survives scene loads, so a restart from the pause panel
        // resets it.
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        startGround.SetActive(true);


    }

    IEnumerator AddSuccessesCoroutine()
    {

        yield return new WaitForSeconds(0.5f);
        ZipJump = 0;
        ZipCoin = 0;
        ZipDiamond = 0;
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void PauseGame()
    {
        Time.timeScale = 0f;
        PausePanel.SetActive(true);
    }

    public void ContinueGame()
    {
        Time.timeScale = 1f;
        PausePanel.SetActive(false);
    }


    public void ReturnMainGame()
    {
        AddSuccesses();
        Time.timeScale = 1;
        // Cleared only after AddSuccesses has turned the jump count into rewards.
        ZipJump = 0;
        SceneManager.LoadScene("RoomGame");
    }

    public void AddSuccesses()
    {
        coin.Value += ZipCoin;
        diamond.Value += ZipDiamond;
        // For example, 25 jumps add 2.5 to experience and happiness, take 2.5 from sleep and food,
        // and take 1.25 from each cleanliness value.
        experience.Value += ZipJump / 10f;
        happy.Value += ZipJump / 10f;
        sleep.Value -= ZipJump / 10f;
        foodTreat.Value -= ZipJump / 10f;
        cleanBubble.Value -= ZipJump / 20f;
        cleanComb.Value -= ZipJump / 20f;
        cleanDry.Value -= ZipJump / 20f;
        cleanWash.Value -= ZipJump / 20f;
        actionManager.SaveAction("ZipZipGameRewards", new List<object> { ZipCoin, ZipDiamond, experience, happy, sleep, foodTreat, cleanBubble, cleanComb, cleanDry, cleanWash });
        Debug.Log(ZipCoin + "Coin"+ZipDiamond+"Elmas" + ZipJump+"Exp");
    }
}
