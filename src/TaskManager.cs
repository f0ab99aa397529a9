/*
 * Singleton that plays the coin-win particle and pays the reward: six seconds later it hides the
 * particle, adds 50 coins and records the action.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class TaskManager : MonoBehaviour
{
    public static TaskManager instance;
    public IntVariable coin;
    public ActionManager actionManager;
    public GameObject winCoinParticle;
    // Start is called before the first frame update
    void Start()
    {
        // Set in Start, so TaskManager.instance is available only after this object's Start has
        // run.
        instance = this;
        winCoinParticle.SetActive(false);
    }

    public void WinCoinParticleControl()
    {
            winCoinParticle.SetActive(true);
            StartCoroutine("CoinParticleStop");
    }
    IEnumerator CoinParticleStop()
    {
        yield return new WaitForSeconds(6.0f);
        winCoinParticle.SetActive(false);
        coin.Value += 50;
        actionManager.SaveAction("CleanCoin");
    }

}
