/*
 * Covers GameController's levelling from experience, its coin and diamond counters, its
 * single-instance rule across scene loads and its hourly status decay. It also checks
 * LevelUpPanelController paying the gifts of the reached level into shared variables, and
 * LevelListPanel marking the current level's button. Experience and level live in FloatVariable
 * and IntVariable assets, and the controllers read them each frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameControllerTests : Play
{
    [Fact]
    public void LevelsFollowFibonacciHundredsAndStatusDecaysHourly()
    {
        var experience = Float();
        var level = Int(1);
        var game = Add<GameController>(New("GameController"), g => { g.experienceVariable = experience; g.levelVariable = level; });
        int levelChanges = 0;
        game.onLevelChange += () => levelChanges++;
        Wake();
        Frames();

        // Thresholds run 100, 200, 300, 500, 800. So 99 stays at level 1 and 100 reaches 2. 350
        // lies between 300 and 500, giving level 4, and 500 gives level 5.
        foreach ((float points, int expected) in new[] { (99f, 1), (100f, 2), (350f, 4), (500f, 5) })
        {
            experience.Value = points;
            Frames();
            Assert.Equal(expected, game.level);
            Assert.Equal(expected, level.Value);
        }
        // The jump from 2 straight to 4 fires onLevelChange once, so four samples yield three
        // changes.
        Assert.Equal(3, levelChanges);
        Assert.Equal(500f, game.levelLow);
        // At level 5 the band is [500, 800); adding 300 reaches its top and moves to level 6.
        Assert.Equal(800f, game.levelHigh);
        game.AddExperience(300);
        Frames();
        Assert.Equal(new[] { 800, 6, 4 }, new[] { (int)experience.Value, level.Value, levelChanges });

        game.AddCoin(50);
        game.SpendCoin(20);
        game.AddDiamond(5);
        game.SpendDiamond(2);
        // 50 − 20 coins and 5 − 2 diamonds.
        Assert.Equal(new[] { 30, 3 }, new[] { game.coin, game.diamond });
        SceneManager.LoadScene("RoomBed");
        Frames();
        var copy = Add<GameController>(New("GameController"), g => { g.experienceVariable = experience; g.levelVariable = level; });
        Wake();
        Frames();
        // A second GameController woken after a scene load is destroyed, and the static instance
        // stays the first; the destroyed copy compares equal to null.
        Assert.True(GameController.instance == game && copy == null);

        // One frame of 3600 seconds stands for an hour; the expected values give each status after
        // that hour, with food falling to 0.
        Frames(1, 3600f);
        Assert.Equal(75f, game.statusHappy, 2);
        Assert.Equal(0f, game.statusFood, 2);
        Assert.Equal(60f, game.statusClean, 2);
        Assert.Equal(85f, game.statusSleep, 2);
        Assert.Equal(80f, game.statusToilet, 2);
    }

    [Fact]
    public void RaisingExperienceOpensTheLevelUpPanelAndPaysThatLevelsGifts()
    {
        var experience = Float(50);
        var level = Int(1);
        var coin = Int(100);
        var diamond = Int(5);
        var happy = Float(30);
        var actions = Actions(experience, level);
        var vitamin = Asset<IncrementVariable>(i => { i.variable = happy; i.amount = 20; });
        Add<GameController>(New("GameController"), g => { g.experienceVariable = experience; g.levelVariable = level; });
        var panel = New("LevelUpPanel");
        var levelUp = Add<LevelUpPanelController>(New("LevelUp"), l =>
        {
            l.levelUpPanel = panel;
            l.coinText = Add<Text>(New("CoinText", parent: panel));
            l.diamondText = Add<Text>(New("DiamondText", parent: panel));
            l.coin = coin;
            l.diamond = diamond;
            l.level = level;
            l.actionManager = actions;
            l.levelUpInfo = new List<LevelUpInfo> { new LevelUpInfo { giftCoin = 50, giftDiamond = 1 }, new LevelUpInfo { giftCoin = 200, giftDiamond = 10, effects = { vitamin } } };
        });
        var shownCoin = Add<Text>(New("ShowCoin", parent: panel));
        Add<ShowLevelUpCoin>(shownCoin.gameObject);
        var shownDiamond = Add<Text>(New("ShowDiamond", parent: panel));
        Add<ShowLevelUpDiamond>(shownDiamond.gameObject);
        Wake();
        panel.SetActive(false);
        Frames();
        Assert.False(panel.activeSelf);

        // Raising experience from 50 to 120 crosses 100, so level becomes 2; two frames let both
        // controllers react.
        experience.Value = 120;
        Frames(2);
        Assert.Equal(2, level.Value);
        Assert.True(panel.activeSelf);
        // 100 + 200 coins, 5 + 10 diamonds and happy 30 + 20 from the vitamin effect: level 2 pays
        // the second levelUpInfo entry, not the first.
        Assert.Equal(300, coin.Value);
        Assert.Equal(15, diamond.Value);
        Assert.Equal(50f, happy.Value);
        Assert.Equal("+200", levelUp.coinText.text);
        Assert.Equal("+200", shownCoin.text);
        Assert.Equal("+10", shownDiamond.text);

        // Named Level2 to match level 2, so LevelListPanel picks it as the current button on wake.
        var levelButton = Add<Image>(New("Level2"));
        var list = Add<LevelListPanel>(New("LevelList"), l => l.level = level);
        Wake();
        Frames();
        Assert.Equal(levelButton, list.currentLevelButton);
        // Color takes 0–1 channels but 255 is passed unclamped; the button must hold exactly this
        // value.
        Assert.Equal(new Color(0, 255, 255, 1), levelButton.color);
    }
}
