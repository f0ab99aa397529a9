/*
 * One test runs the ninja minigame through four failures. The first offers a rewarded continue and
 * reloads the scene with progress kept. The second goes straight to the finish panel, and
 * returning to the room credits coins, diamonds and experience. A fresh run gets the offer again
 * and can decline it. With no video available, the finish panel shows at once. The coin, diamond,
 * experience, ads and actions objects are shared by every build.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class YedekNinjaTests : Play
{
    [Fact]
    public void ARewardedContinueReloadsTheRunAndTheNextGameOverFinishes()
    {
        var (coin, diamond, experience, ads) = (Int(), Int(), Float(), Ads());
        var actions = Actions(experience);
        // Scene builds a game with three hidden panels and a blade, runs one frame, then calls
        // FailedFood(3).
        YedekNinja Scene()
        {
            var ui = New("Canvas");
            GameObject Hidden(string name) { var hidden = New(name, parent: ui); hidden.SetActive(false); return hidden; }
            var game = Add<YedekNinja>(New("YedekNinja"), g =>
            {
                (g.RewardToContinuePanel, g.FinishGamePanel, g.PausePanel, g.blade) = (Hidden("RewardToContinuePanel"), Hidden("FinishGamePanel"), Hidden("PausePanel"), New("Blade"));
                (g.coin, g.diamond, g.experience, g.adsManager, g.actionManager) = (coin, diamond, experience, ads, actions);
            });
            Wake();
            Frames();
            game.FailedFood(3);
            return game;
        }
        SceneManager.LoadScene("RoomGame");
        Frames();
        SceneManager.LoadScene("NinjaGame");
        Frames();
        var first = Scene();
        (first.ninjaCoin, first.ninjaDiamond) = (5, 1);
        // With 12 slices, the next frame shows the continue offer, keeps the finish panel hidden
        // and hides the blade.
        first.SliceCounter(12);
        Frames();
        Assert.True(first.RewardToContinuePanel.activeSelf && !first.FinishGamePanel.activeSelf && !first.blade.activeSelf);
        // LoadAd reloads NinjaGame, which destroys this instance, and stores NinjaIsRewarded as 1.
        first.LoadAd();
        Frames();
        Assert.True(first == null);
        Assert.Equal("NinjaGame", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("NinjaIsRewarded"));

        var second = Scene();
        // The rebuilt run keeps 12 slices, 5 coins and 1 diamond. Its failure then shows the
        // finish panel with no second offer.
        Assert.Equal(new[] { 12, 5, 1 }, new[] { second.slicedFood, second.ninjaCoin, second.ninjaDiamond });
        Frames();
        Assert.True(second.FinishGamePanel.activeSelf && !second.RewardToContinuePanel.activeSelf);
        second.PauseGame();
        // The scene is still NinjaGame one frame after ReturnMainGame and is RoomGame after 30
        // more. The room then has 5 coins, 1 diamond and 12 experience.
        second.ReturnMainGame();
        Frames();
        Assert.Equal("NinjaGame", SceneManager.GetActiveScene().name);
        Frames(30);
        Assert.Equal("RoomGame", SceneManager.GetActiveScene().name);
        Assert.Equal(new[] { 5f, 1, 12 }, new[] { coin.Value, diamond.Value, experience.Value });

        SceneManager.LoadScene("NinjaGame");
        Frames();
        var third = Scene();
        Frames();
        Assert.True(third.slicedFood == 0 && third.RewardToContinuePanel.activeSelf);
        // A fresh run with 0 slices gets the offer again, and declining it shows the finish panel.
        third.CloseRewardOffer();
        Assert.True(third.FinishGamePanel.activeSelf && !third.RewardToContinuePanel.activeSelf);

        // With no rewarded video, failing goes straight to the finish panel.
        NoVideo();
        SceneManager.LoadScene("NinjaGame");
        Frames();
        var fourth = Scene();
        Frames();
        Assert.True(fourth.FinishGamePanel.activeSelf && !fourth.RewardToContinuePanel.activeSelf);
    }
}
