/*
 * Two tests cover the jumping minigame. One drives a cat through jumps, counter, coin and diamond
 * pickups, a moving rock, a new platform, the scrolling background and both ways to game over,
 * then checks the labels and the rewards given on return to the room. The other checks that a
 * platform spawns once, only after the cat has left it upward, and that the jump record and time
 * scale survive a restart from pause. Controller and Rock build the shared pieces.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ZipZipTests : Play
{
    ZipZipGameController Controller() => Add<ZipZipGameController>(New("ZipZipGameController"), g =>
    {
        g.FinishGamePanel = New("FinishGamePanel", parent: New("Canvas"));
        g.FinishGamePanel.SetActive(false);
        (g.PausePanel, g.startGround) = (New("PausePanel"), New("StartGround"));
        (g.coin, g.diamond, g.experience) = (Int(), Int(), Float());
        // The chained assignment points all seven status fields at one shared variable set to 50.
        g.happy = g.sleep = g.foodTreat = g.cleanBubble = g.cleanComb = g.cleanDry = g.cleanWash = Float(50);
        g.actionManager = Actions(g.experience);
    });

    /// <summary>
    /// Rock sets up the RockPrefab prefab with a body, a collider and MoveGround settings, and
    /// registers it as the resource Objects/RockPrefab. It returns an instance named Rock at
    /// (0,-1), so platforms spawned later can be found by the name RockPrefab(Clone).
    /// </summary>
    MoveGround Rock()
    {
        var prefab = Prefab("RockPrefab", "Ground");
        Add<Rigidbody2D>(prefab);
        Add<BoxCollider2D>(prefab);
        var ground = Add<MoveGround>(prefab, m => (m.smoothSpeed, m.destroyDistance, m.createDistance, m.giftPoint, m.coinPrefab, m.diamondPrefab) = (1, 2, 4, New("Gift", parent: prefab).transform, Prefab("Coin"), Prefab("Diamond")));
        Host.SetResource("Objects/RockPrefab", prefab);
        var rock = Object.Instantiate(ground, new Vector3(0, -1), Quaternion.identity);
        rock.name = "Rock";
        return rock;
    }

    [Fact]
    public void TheCatJumpsCountsJumpsTakesGiftsRaisesPlatformsAndFallsToGameOver()
    {
        MainCamera();
        var game = Controller();
        var catObject = New("WhiteCat", tag: "Player");
        var body = Add<Rigidbody2D>(catObject);
        var animator = Add<Animator>(catObject);
        var catCollider = Add<BoxCollider2D>(catObject);
        var cat = Add<ZipZipCat>(catObject, c => c.jumpPower = 5);
        var head = Add<BoxCollider2D>(New("Head", tag: "CatHead", parent: catObject));
        var feet = Add<ZipIsGrounded>(New("Feet", parent: catObject), f => f.zipZipCat = cat);
        var rock = Rock();
        var wall = Add<BoxCollider2D>(New("Wall", tag: "WallRight"));
        var background = New("Background");
        foreach (var y in new[] { -20, -10, 0 })
            New("Layer", 0, y, parent: background);
        Add<ScrollingBackground>(background, s => (s.backgroundSize, s.viewZone, s.scrolling) = (10, 5, true));
        var labels = new[] { Label<ShowJump>("Jump"), Label<ShowJumpRecord>("Record", r => r.best = String("Best: {0}")), Label<ShowZipCoin>("Coin"), Label<ShowZipDiamond>("Diamond"), Label<ZipZipCronometer>("Cronometer") };
        void Touch(Component target, Component other) => target.SendMessage("OnTriggerEnter2D", other);
        var touched = new Component[] { Add<ZipJumpCounter>(New("Counter1")), Add<ZipJumpCounter>(New("Counter2")), Add<ZipZipCoin>(New("Coin")), Add<ZipZipDiamond>(New("Diamond")) };
        var start = Add<ZipStartPoint>(New("StartPoint"));
        var dead = Add<DeadArea>(New("DeadArea"));
        Wake();
        Frames();

        Mouse(0, 0, true);
        Frames();
        Mouse(0, 0, false);
        var ground = rock.GetComponent<Collider2D>();
        feet.SendMessage("OnTriggerExit2D", ground);
        Frames();
        // With jumpPower 5, a tap followed by leaving the ground gives a velocity of (0,10) and
        // sets the jump flags.
        Assert.Equal(new Vector2(0, 10), body.velocity);
        Assert.True(animator.GetBool("WhiteCatJump") && !animator.GetBool("IsWhiteCatGround") && !cat.isGrounded);
        Mouse(0, 0, true);
        Frames();
        Mouse(0, 0, false);
        // A second tap in the air leaves the velocity unchanged.
        Assert.Equal(new Vector2(0, 10), body.velocity);
        // Each counter is touched twice, and the coin and diamond once each. The labels end as
        // jump 2, coin 5 and diamond 1.
        foreach (var t in new[] { 0, 0, 1, 1, 2, 3 })
            Touch(touched[t], head);
        Touch(start, catCollider);
        Assert.True(cat.isGrounded);

        Touch(rock, wall);
        Touch(rock, catCollider);
        Touch(feet, ground);
        Frames();
        // After touching the wall and the cat, the rock moves at (-1,0), and the feet touching it
        // set the ground flag.
        Assert.Equal(new Vector2(-1, 0), rock.GetComponent<Rigidbody2D>().velocity);
        Assert.True(animator.GetBool("IsWhiteCatGround"));
        catObject.transform.position = new Vector3(0, 2);
        Frames();
        // Raising the cat to y=2 spawns a new platform at (0,3) and moves the first background
        // layer from -20 to 10.
        Assert.Equal(new Vector3(0, 3), GameObject.Find("RockPrefab(Clone)").transform.position);
        Assert.Equal(10f, background.transform.GetChild(0).position.y);
        Frames(12);
        // Twelve frames later the original rock has been destroyed.
        Assert.True(rock == null);

        body.velocity = new Vector2(0, -5);
        Frames();
        // Falling at -5 opens the finish panel, and a touch on DeadArea opens it again after it
        // has been hidden.
        Assert.True(game.FinishGamePanel.activeSelf);
        game.FinishGamePanel.SetActive(false);
        Touch(dead, catCollider);
        Assert.True(game.FinishGamePanel.activeSelf);
        Frames(300);
        Assert.Equal(new[] { "2", "Best: 2", "5", "1", "0" }, System.Array.ConvertAll(labels, l => l.text));
        game.ReturnMainGame();
        Frames();
        Assert.Equal("RoomGame", SceneManager.GetActiveScene().name);
        // Returning to the room credits 5 coins and 0.2 experience.
        Assert.Equal(new[] { 5f, 0.2f }, new[] { game.coin.Value, game.experience.Value });
    }

    [Fact]
    public void TheRecordOutlivesARestartFromPauseAndAPlatformSpawnsOnceWhenTheCatLeftItUpward()
    {
        SceneManager.LoadScene("ZipZip");
        Frames();
        var first = Controller();
        var player = Add<BoxCollider2D>(New("WhiteCat", 0, 3, "Player"));
        var rock = Rock();
        bool Spawned() => GameObject.Find("RockPrefab(Clone)") != null;
        Wake();
        first.JumpCounter(3);
        Frames();
        // With the cat at y=3, no platform appears until the rock has been entered. Dropping the
        // cat to -4 spawns nothing, while moving it back to 3 spawns one.
        Assert.False(Spawned());
        rock.SendMessage("OnTriggerEnter2D", player);
        player.transform.position = new Vector3(0, -4);
        Frames();
        Assert.False(Spawned());
        player.transform.position = new Vector3(0, 3);
        Frames();
        // Renaming the clone means any second spawn would show up as RockPrefab(Clone). Five
        // frames pass with none.
        GameObject.Find("RockPrefab(Clone)").name = "Next";
        Frames(5);
        Assert.False(Spawned());

        first.PauseGame();
        first.Restart();
        Frames();
        var second = Controller();
        Wake();
        second.JumpCounter(2);
        Frames();
        // After Restart from pause, a new run with 2 jumps keeps the record 3 in both the field
        // and ZipRecord, and the time scale is back to 1.
        Assert.Equal(new[] { 3, 3, 1 }, new[] { second.ZipJumpRecord, PlayerPrefs.GetInt("ZipRecord"), (int)Time.timeScale });
    }
}
