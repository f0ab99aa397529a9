/*
 * Keeps the pet's progress and needs in one object that survives scene loads: experience and
 * level, coin and diamond balances, and status meters from 0 to 100. Each frame Update pulls the
 * shared experience variable, passes any change to AddExperience, and writes the derived level to
 * the level variable. It then lowers the status meters by their hourly decay and rebuilds the food
 * and cleanliness totals from their parts. Level and its band limits come from Fibonacci numbers
 * times 100 and are recalculated from the private total on every read.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class GameController : MonoBehaviour
{
    public static GameController instance;
    /// <summary>
    /// Authoritative experience total; only AddExperience writes it, and the level getters read it.
    /// </summary>
    private float _experience;

    [Header("General")]
    public string petName = "PAWPAW";
    /// <summary>
    /// Mirror of the experience variable that the rooms and games raise; Update copies the variable
    /// here and pushes any difference into AddExperience.
    /// </summary>
    public float experience;
    public FloatVariable experienceVariable;
    public IntVariable levelVariable;
    public int coin;
    public int diamond;

    /// <summary>
    /// Each is invoked only when a listener is attached; onLevelChange fires at most once per
    /// AddExperience call, even if several bands are crossed.
    /// </summary>
    public UnityAction onExperienceChange;
    public UnityAction onLevelChange;
    public UnityAction onCoinChange;

    // 0 min 100 max
    [Header("Status")]
    public float statusHappy= 100f;
    public float statusFood = 100f;
    /// <summary>
    /// The 60 and 40 caps of these two parts add up to the 100 cap of statusFood, which is rebuilt
    /// from them every frame.
    /// </summary>
    public float statusFoodStandart = 60f;
    public float statusFoodPrize = 40f;
    public float statusClean = 100f;
    public float statusCleanBubble= 25f;
    public float statusCleanWash= 25f;
    public float statusCleanDry= 25f;
    public float statusCleanComb= 25f;
    public float statusSleep = 100f;
    public float statusToilet = 100f;

    [Header("Decay")]
    public float happyDecay = 25f;
    public float foodDecay = 25f;
    public float foodStandartDecay = 60f;
    public float foodPrizeDecay = 40f;
    public float cleanDecay = 10f;
    public float sleepDecay = 15f;
    public float toiletDecay = 20f;
    public void AddExperience(float amount)
    {
        // The band comes from the total before the change: at 90 the band is 0 to 100, so adding
        // 20 (110) reaches levelHigh and counts, adding 5 does not, and a drop below levelLow
        // counts too.
        bool levelChanged = amount + _experience >= levelHigh || amount + _experience < levelLow;

        _experience += amount;
        // The variable follows, so Update sees no difference to push back.
        experienceVariable.Value = _experience;

        // Each callback is invoked only when a listener is attached.
        if (levelChanged && onLevelChange != null) {
            onLevelChange.Invoke();
        }

        if (onExperienceChange != null) {
            onExperienceChange.Invoke();
        }
    }

    /// <summary>
    /// Steps through 100, 200, 300, 500, 800… until one exceeds the total and returns the steps
    /// passed plus one: 0–99 gives 1, 100–199 gives 2, 250 gives 3, and a negative total gives 1.
    /// </summary>
    public int level {
        get {
            int prev = 0;
            int next = 1;

            int tmp;
            int i = 0;
            while(true) {
                tmp = prev;
                prev = next;
                next = tmp + next;

                if(next * 100 > _experience) {
                    break;
                }

                i++;
            }

            return i + 1;
        }
    }

    public float levelExperience {
        get {
            return _experience - levelLow;
        }
    }

    /// <summary>
    /// Same walk started one step earlier, returning the band's lower bound: 50 gives 0, 150 gives
    /// 100, 250 gives 200.
    /// </summary>
    public float levelLow {
        get {
            int prev = 1;
            int next = 0;

            int tmp;
            int i = 0;
            while(true) {
                tmp = prev;
                prev = next;
                next = tmp + next;

                if(next * 100 > _experience) {
                    break;
                }

                i++;
            }

            return (prev) * 100;
        }
    }

    /// <summary>
    /// Returns the band's upper bound: 50 gives 100, 250 gives 300.
    /// </summary>
    public float levelHigh {
        get {
            int prev = 1;
            int next = 0;

            int tmp;
            int i = 0;
            while(true) {
                tmp = prev;
                prev = next;
                next = tmp + next;

                if(next * 100 > _experience) {
                    break;
                }

                i++;
            }

            return (next) * 100;
        }
    }

    public void AddCoin(int amount)
    {
        coin = coin + amount;
    }

    /// <summary>
    /// Subtracts with no balance check, so a balance can go below zero unless the caller checks
    /// first.
    /// </summary>
    public void SpendCoin(int amount)
    {
        coin = coin - amount;
    }

    public void AddDiamond(int amount)
    {
        diamond = diamond + amount;
    }

    public void SpendDiamond(int amount)
    {
        diamond = diamond - amount;
    }

    /// <summary>
    /// A duplicate destroys its GameObject and returns early, so timeScale is set to 1 only when
    /// the surviving instance first wakes.
    /// </summary>
    void Awake () {
        if (instance == null) {
            instance = this;
            DontDestroyOnLoad(this);
        }
        else if (this != instance) {
            Destroy(gameObject);
            return;
        }
        Time.timeScale = 1;

    }

    // Update is called once per frame
    void Update()
    {
        experience = experienceVariable;
        if (experience != _experience) {
            AddExperience(experience - _experience);
        }
        // The level goes into the level variable that the level-up panel and the level list read.
        levelVariable.Value = level;
        statusHappy -= happyDecay / 60 / 60 * Time.deltaTime;
        statusCleanBubble -= cleanDecay / 60 / 60 * Time.deltaTime;
        statusCleanWash -= cleanDecay / 60 / 60 * Time.deltaTime;
        statusCleanDry -= cleanDecay / 60 / 60 * Time.deltaTime;
        statusCleanComb -= cleanDecay / 60 / 60 * Time.deltaTime;
        statusFoodStandart -= foodStandartDecay / 60 / 60 * Time.deltaTime;
        statusFoodPrize -= foodPrizeDecay / 60 / 60 * Time.deltaTime;
        statusSleep -= sleepDecay / 60 / 60 * Time.deltaTime;
        statusToilet -= toiletDecay / 60 / 60 * Time.deltaTime;

        statusHappy = Mathf.Clamp(statusHappy, 0, 100);
        // Totals are summed before their parts are clamped: bubble at 30 with the other three at
        // 25 sums to 105, clamped to 100, and bubble then drops to 25.
        statusClean = Mathf.Clamp(statusCleanBubble + statusCleanWash + statusCleanDry + statusCleanComb, 0, 100);
        statusCleanBubble = Mathf.Clamp(statusCleanBubble, 0, 25);
        statusCleanWash = Mathf.Clamp(statusCleanWash, 0, 25);
        statusCleanDry = Mathf.Clamp(statusCleanDry, 0, 25);
        statusCleanComb = Mathf.Clamp(statusCleanComb, 0, 25);
        statusFood = Mathf.Clamp(statusFoodPrize + statusFoodStandart, 0, 100);
        statusFoodStandart = Mathf.Clamp(statusFoodStandart, 0, 60);
        statusFoodPrize = Mathf.Clamp(statusFoodPrize, 0, 40);
        statusSleep = Mathf.Clamp(statusSleep, 0, 100);
        statusToilet = Mathf.Clamp(statusToilet, 0, 100);

    }

}
