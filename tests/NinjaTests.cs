/*
 * Plays the fruit-slicing mini game. Scene builds inactive prefabs for food, a coin gift, a
 * diamond gift, a bomb and sliced pieces, and creators that spawn them at (2, −4). It adds a blade
 * and a NinjaGameController with hidden panels, three hearts and combo banners. The controller
 * shares experience, happy, coin and diamond variables with the tests. Hit delivers a trigger
 * contact to both sides as physics would. The tests pin slice scores per combo, gift totals,
 * hearts lost to bombs and failed food, pausing, ad reward doubling, and what is paid on returning
 * home or restarting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class NinjaTests : Play
{
    /// <summary>
    /// Set by Scene and read by Hit and the assertions.
    /// </summary>
    NinjaGameController game;
    NinjaBlade blade;
    FloatVariable experience, happy;
    IntVariable coin, diamond;

    /// <summary>
    /// Gives an object a Rigidbody2D and a circle of the given radius so contacts can be sent to
    /// it; the blade uses 0.2.
    /// </summary>
    GameObject Body(GameObject prefab, float radius = 0.5f)
    {
        Add<Rigidbody2D>(prefab);
        Add<CircleCollider2D>(prefab, c => c.radius = radius);
        return prefab;
    }

    /// <summary>
    /// Replaces every shared variable on each call, so happy starts at 50 and the rest at 0.
    /// </summary>
    void Scene()
    {
        (experience, happy, coin, diamond) = (Float(), Float(50), Int(), Int());
        MainCamera();
        var sliced = Prefab("FoodSliced");
        Add<Rigidbody2D>(sliced);
        Add<NinjaSlicedFood>(sliced);
        var particle = Prefab("FoodParticle");
        // Foods and gifts carry the Fruit tag and the bomb carries Bomb; the blade's own tag is
        // NinjaBlade.
        var food = Body(Prefab("Food", "Fruit"));
        Add<NinjaFood>(food, f => { f.foodSlicedPrefab = sliced; f.foodParticlePrefab = particle; });
        GameObject Gift(string name, bool isCoin)
        {
            var gift = Body(Prefab(name, "Fruit"));
            // Each gift is worth 5 and counts toward coins or diamonds, never both.
            Add<NinjaGift>(gift, g => { g.foodSlicedPrefab = sliced; g.foodParticlePrefab = particle; g.giftValue = 5; g.isCoin = isCoin; g.isDiamond = !isCoin; });
            return gift;
        }
        var explosion = Prefab("Explosion");
        var bomb = Body(Prefab("Bomb", "Bomb"));
        Add<NinjaBomb>(bomb, b => b.bombExplosion = explosion);
        var points = new[] { New("Point", 2, -4).transform };
        // Five entries of the same food, all spawning at the single point.
        Add<NinjaFoodCreator>(New("FoodCreator"), c => { c.foodPrefab = new[] { food, food, food, food, food }; c.createPoints = points; });
        Add<NinjaCoinCreator>(New("CoinCreator"), c => { c.coinPrefab = Gift("Coin", true); c.diamondPrefab = Gift("Diamond", false); c.createPoints = points; });
        Add<NinjaBombCreator>(New("BombCreator"), c => { c.bombPrefab = bomb; c.createPoints = points; });
        var bladeObject = Body(New("Blade", tag: "NinjaBlade"), 0.2f);
        blade = Add<NinjaBlade>(bladeObject, b => b.bladeTrailPrefab = Prefab("BladeTrail"));
        var ui = New("Canvas");
        GameObject Hidden(string name)
        {
            var hidden = New(name, parent: ui);
            hidden.SetActive(false);
            return hidden;
        }
        // Hearts stay active, while panels and combo banners start hidden under the Canvas.
        game = Add<NinjaGameController>(New("NinjaGameController"), g =>
        {
            g.RewardToContinuePanel = Hidden("RewardToContinuePanel");
            g.FinishGamePanel = Hidden("FinishGamePanel");
            g.PausePanel = Hidden("PausePanel");
            g.heart1 = New("Heart1");
            g.heart2 = New("Heart2");
            g.heart3 = New("Heart3");
            g.comboThree = Hidden("ComboThree");
            g.comboFour = Hidden("ComboFour");
            g.comboFive = Hidden("ComboFive");
            g.blade = bladeObject;
            g.coin = coin;
            g.diamond = diamond;
            g.experience = experience;
            g.happy = happy;
            g.sleep = Float(50);
            g.foodTreat = Float(20);
            // All four clean statuses share one FloatVariable at 25.
            g.cleanBubble = g.cleanComb = g.cleanDry = g.cleanWash = Float(25);
            g.adsManager = Ads();
            g.actionManager = Actions(experience);
        });
        Wake();
        Frames();
    }

    /// <summary>
    /// The blade meets an object: physics tells both sides.
    /// </summary>
    void Hit(Component target)
    {
        // The target hears first, then the blade, each with the other's collider.
        target.SendMessage("OnTriggerEnter2D", blade.GetComponent<Collider2D>());
        blade.SendMessage("OnTriggerEnter2D", target.GetComponent<Collider2D>());
        Frames();
    }

    [Fact]
    public void SlicingFoodsAndAGiftScoresAComboABombCostsAHeartAndRewardsGoHome()
    {
        // The scene load runs before Scene, so building and waking happen after it.
        SceneManager.LoadScene("NinjaGame");
        Frames();
        Scene();
        var sliced = Label<ShowSlicedFood>("Sliced");
        var failed = Label<ShowFailledFood>("Failed");
        var coins = Label<ShowNinjaCoin>("Coins");
        var diamonds = Label<ShowNinjaDiamond>("Diamonds");
        var record = Label<ShowSlicedRecord>("Record", r => r.best = String("Best: {0}"));
        var cronometer = Label<NinjaCronometer>("Cronometer");
        Wake();
        // 130 frames, just over two seconds, let the creators spawn; a bomb must be among them.
        Frames(130);
        Assert.NotNull(Object.FindObjectOfType<NinjaBomb>());

        Mouse(0, 0, true);
        Frames();
        Hit(Object.FindObjectOfType<NinjaFood>());
        Hit(Object.FindObjectOfType<NinjaFood>());
        Hit(Object.FindObjectOfType<NinjaGift>());
        Frames();
        Assert.True(game.comboThree.activeSelf);
        // Two foods and a gift in one press score 13 and show the three-combo banner.
        Assert.Equal(13, game.slicedFood);
        Assert.Equal(5, game.ninjaCoin + game.ninjaDiamond);
        Assert.NotNull(Object.FindObjectOfType<NinjaSlicedFood>());

        var bomb = Object.FindObjectOfType<NinjaBomb>();
        // Only the bomb is told of the contact, not the blade.
        bomb.SendMessage("OnTriggerEnter2D", blade.GetComponent<Collider2D>());
        Frames();
        Assert.True(game.heart1 == null);
        Assert.NotNull(game.heart2);
        // The first heart is destroyed, and the explosion appears where the bomb spawned.
        Assert.Equal(new Vector3(2, -4, 0), GameObject.Find("Explosion(Clone)").transform.position);
        Assert.Equal(new[] { "13", "1", (game.ninjaCoin).ToString(), game.ninjaDiamond.ToString(), "Best: 13", "3" },
            new[] { sliced.text, failed.text, coins.text, diamonds.text, record.text, cronometer.text });
        // The best score is also kept in PlayerPrefs under NinjaRecord.
        Assert.Equal(13, PlayerPrefs.GetInt("NinjaRecord"));

        // The ad reward sets doubleReward and doubles the gift total from 5 to 10.
        game.LoadAd();
        Assert.True(game.doubleReward);
        Assert.Equal(10, game.ninjaCoin + game.ninjaDiamond);
        // Going home pays the gifts into coin and diamond, the 13 sliced into experience, and
        // raises happy from 50 to 51.3.
        game.ReturnMainGame();
        Frames();
        Assert.Equal("RoomGame", SceneManager.GetActiveScene().name);
        Assert.Equal(10, coin.Value + diamond.Value);
        Assert.Equal(13f, experience.Value);
        Assert.Equal(51.3f, happy.Value, 3);
    }

    [Fact]
    public void CombosThreeFourFiveInOnePressHeartsGameOverPauseAndRestart()
    {
        SceneManager.LoadScene("NinjaGame");
        Frames();
        Scene();
        // A bare Fruit-tagged collider with no NinjaFood, sent only to the blade.
        var fruit = Add<CircleCollider2D>(New("Fruit", tag: "Fruit"));
        Wake();
        void Slice(int frames) { blade.SendMessage("OnTriggerEnter2D", fruit); Frames(frames); }
        Mouse(0, 0, true);
        Frames();
        // Three slices inside one frame score 10 and show comboThree.
        Slice(0); Slice(0); Slice(1);
        Assert.True(game.slicedFood == 10 && game.comboThree.activeSelf);
        Slice(1);
        // A fourth slice raises the score to 25 and swaps the banner to comboFour; a fifth gives
        // 50 and comboFive.
        Assert.True(game.slicedFood == 25 && !game.comboThree.activeSelf && game.comboFour.activeSelf);
        Slice(1);
        Assert.True(game.slicedFood == 50 && !game.comboFour.activeSelf && game.comboFive.activeSelf);
        // Holding the mouse for 200 frames adds nothing; releasing resets comboCount without
        // changing the score.
        Frames(200);
        Assert.Equal(50, game.slicedFood);
        Mouse(0, 0, false);
        Frames(200);
        Assert.True(blade.comboCount == 0 && game.slicedFood == 50);

        game.PauseGame();
        // Pausing stops time and hides the blade; continuing restores both.
        Assert.True(Time.timeScale == 0 && game.PausePanel.activeSelf && !blade.gameObject.activeSelf);
        game.ContinueGame();
        Assert.True(Time.timeScale == 1 && !game.PausePanel.activeSelf && blade.gameObject.activeSelf);

        // Each call loses one food and one heart; the third loss shows the finish panel and hides
        // the blade.
        void Fail() { game.FailedFood(1); Frames(); }
        Fail();
        Assert.True(game.heart1 == null && game.heart2 != null);
        Fail();
        Assert.True(game.heart2 == null && game.heart3 != null && !game.FinishGamePanel.activeSelf);
        Fail();
        Assert.True(game.FinishGamePanel.activeSelf && !blade.gameObject.activeSelf);

        // Restart reloads NinjaGame, which destroys this controller, and still pays experience 50
        // and raises happy to 55.
        game.RestartGame();
        Frames();
        Assert.True(game == null);
        Assert.Equal("NinjaGame", SceneManager.GetActiveScene().name);
        Assert.Equal(new[] { 50f, 55f }, new[] { experience.Value, happy.Value });
    }
}
