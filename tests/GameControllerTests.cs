using UnityEngine;
using Xunit;

public class GameControllerTests : Play
{
    [Fact]
    public void LevelsFollowFibonacciHundredsAndStatusDecaysHourly()
    {
        var game = Add<GameController>(New("GameController"));
        int levelChanges = 0;
        game.onLevelChange += () => levelChanges++;
        game.onExperienceChange += () => { };
        Wake();
        Frames();

        foreach ((float experience, int level) in new[] { (99f, 1), (100f, 2), (350f, 4), (500f, 5) })
        {
            game.experience = experience;
            Frames();
            Assert.Equal(level, game.level);
        }
        Assert.Equal(3, levelChanges);
        Assert.Equal(500f, game.levelLow);
        Assert.Equal(800f, game.levelHigh);

        Frames(1, 3600f);
        Assert.Equal(75f, game.statusHappy, 2);
        Assert.Equal(0f, game.statusFood, 2);
        Assert.Equal(60f, game.statusClean, 2);
        Assert.Equal(85f, game.statusSleep, 2);
        Assert.Equal(80f, game.statusToilet, 2);
    }
}
