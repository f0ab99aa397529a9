/*
 * One end-to-end test registers two accounts that each save a pet state. It then builds a
 * leaderboard from a row prefab, adds email, rank and version labels, a profile controller and a
 * sponsors component, and waits until the board and labels have filled in. It checks the label
 * texts, the row contents in rank order, the URLs opened by the two link methods and the scenes
 * loaded by the two scene methods. A last part rebuilds the board without a row prefab and waits
 * for a MissingReferenceException in captured console output.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ProfileTests : Play
{
    [Fact]
    public void ProfileShowsEmailRankLeaderboardRowsVersionAndLinks()
    {
        // Accounts are registered in this order, and the email label later shows the second
        // address, the last one registered.
        foreach ((string address, string name, int experience, int level) in new[] { ("tekir@example.com", "Tekir", 300, 4), ("pamuk@example.com", "Pamuk", 120, 2) })
        {
            Register(address);
            Post("/animal/save", new Dictionary<string, object> { ["state"] = new Dictionary<string, object> { ["name"] = name, ["experience"] = experience, ["level"] = level } });
        }
        Application.version = "2.1";
        // Each of the row prefab's four Text fields is given its own child object, and the
        // assertions read them back from the rows the board creates.
        var row = Prefab("LeaderBoardUser");
        Add<LeaderBoardUser>(row, u =>
        {
            u.rank = Add<Text>(New("Rank", parent: row));
            u.petName = Add<Text>(New("PetName", parent: row));
            u.level = Add<Text>(New("Level", parent: row));
            u.experience = Add<Text>(New("Experience", parent: row));
        });
        var board = New("LeaderBoard");
        // Two pets are saved and the wait below expects exactly two children, so this existing
        // child must not stay beside two new rows.
        New("Old row", parent: board);
        Add<LeaderBoard>(board, b => b.user = row.GetComponent<LeaderBoardUser>());
        var email = Add<Text>(New("Email"));
        Add<ShowUserEmail>(email.gameObject, s => s.format = String("E-posta: {0}"));
        var rank = Add<Text>(New("Rank"));
        Add<ShowUserRank>(rank.gameObject);
        var version = Add<Text>(New("Version"));
        Add<ShowAppVersion>(version.gameObject);
        var profile = Add<ProfileController>(New("Profile"));
        var sponsors = Add<Sponsors>(New("Sponsors"));
        Wake();
        // The asserts below run only once all three conditions hold together, because the board
        // and labels fill in over later frames.
        Until(() => board.transform.childCount == 2 && rank.text != null && email.text.EndsWith(".com"));

        Assert.Equal("E-posta: pamuk@example.com", email.text);
        Assert.Equal("2", rank.text);
        Assert.Equal("Version 2.1", version.text);
        var rows = new[] { board.transform.GetChild(0).GetComponent<LeaderBoardUser>(), board.transform.GetChild(1).GetComponent<LeaderBoardUser>() };
        // Tekir (level 4, 300 experience) is placed first, ahead of Pamuk (level 2, 120
        // experience).
        Assert.Equal(new[] { "1", "Tekir", "4", "300" }, new[] { rows[0].rank.text, rows[0].petName.text, rows[0].level.text, rows[0].experience.text });
        Assert.Equal(new[] { "2", "Pamuk", "2", "120" }, new[] { rows[1].rank.text, rows[1].petName.text, rows[1].level.text, rows[1].experience.text });

        profile.InstagramFollow();
        Assert.Equal("https://www.instagram.com/examplestudio/", Application.lastOpenedURL);
        sponsors.YardimlarinDokumleri();
        Assert.Equal("http://sponsor.example/food-support/", Application.lastOpenedURL);
        profile.LoadLeaderboard();
        Frames();
        Assert.Equal("Leaderboard", SceneManager.GetActiveScene().name);
        sponsors.LoadRoomGameScene();
        Frames();
        Assert.Equal("RoomGame", SceneManager.GetActiveScene().name);

        // Console output goes to a StringWriter so the exception logged while the Profile scene
        // loads can be searched for. The original writer is put back at the end.
        var (stdout, log) = (System.Console.Out, new System.IO.StringWriter());
        System.Console.SetOut(log);
        board = New("LeaderBoard");
        New("Old row", parent: board);
        // Unlike the first board, this one gets no row prefab.
        Add<LeaderBoard>(board);
        Wake();
        SceneManager.LoadScene("Profile");
        Frames();
        Until(() => log.ToString().Contains("MissingReferenceException"));
        System.Console.SetOut(stdout);
    }
}
