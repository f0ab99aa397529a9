/*
 * Tests for sign-up, log-in and log-out against the test server at server.Url. They cover the
 * membership forms, the API client's token handling and its two kinds of error, and saving and
 * loading game state through ActionManager. Each test drives the scripts through their public
 * fields and methods. It then checks the active scene's name, field values, PlayerPrefs and the
 * answers from Post.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class AccountTests : Play
{
    [Fact]
    public void RegisterThenLogInLoadsTheSavedStateAndLogOutClearsTheToken()
    {
        ActionManager actions = MembershipScene.LoadAssets();
        // The second saved variable is watched so that the value saved here can be seen coming
        // back after log-in.
        var experience = (FloatVariable)actions.state.vars[1].value;
        MembershipController membership = MembershipScene.Load(actions);
        membership.UyeOlPanel();
        Assert.True(membership.uyeOlPanel.activeSelf && !membership.girisYapPanel.activeSelf && !membership.karsilamaPanel.activeSelf);
        membership.uyeOlEmail.text = "pamuk@example.com";
        membership.uyeOlParola.text = "miyav";
        membership.UyeOl();
        // The button stays off while the request runs and comes on again afterwards, so the form
        // helpers in the next test use it to know an answer has come.
        Assert.False(membership.uyeOlButon.interactable);
        Until(() => SceneManager.GetActiveScene().name == "SelectCharacter");
        Assert.True(membership.uyeOlButon.interactable);

        experience.Value = 120;
        actions.SaveAction("SelectCharacter");
        // The test goes on only once the server's load answer has a non-null result, so the log-in
        // below reads back the 120 just saved.
        Until(() => Post("/animal/load", new Dictionary<string, object>()) is Dictionary<string, object> answer && answer["result"] != null);
        // Zeroed, so the 120 checked after log-in can only come from the server.
        experience.Value = 0;
        membership = MembershipScene.Load(actions);
        membership.GirisYapPanel();
        Assert.True(membership.girisYapPanel.activeSelf && !membership.uyeOlPanel.activeSelf);
        membership.girisYapEmail.text = "pamuk@example.com";
        membership.girisYapParola.text = "miyav";
        membership.GirisYap();
        Until(() => SceneManager.GetActiveScene().name == "RoomGame");
        Assert.Equal(120f, experience.Value);

        string token = PawpawApi.instance.token;
        new GameObject("Settings").AddComponent<MembershipController>().Logout();
        Frames();
        Assert.Equal("Membership", SceneManager.GetActiveScene().name);
        Assert.Null(PawpawApi.instance.token);
        Assert.Equal(string.Empty, PlayerPrefs.GetString("ApiToken"));
        // The old token is put back so the test can check that the server no longer accepts it
        // after logout: it gets the same 0x04 code that a made-up token gets in the next test.
        PawpawApi.instance.token = token;
        Until(() => Post("/members/info", new Dictionary<string, object>()) is ApiError { code: "0x04" });
    }

    [Fact]
    public void FormsShowEachServerCodeABadEmailAndAnUnexpectedFailure()
    {
        Register("pamuk@example.com");
        MembershipController membership = MembershipScene.Load(MembershipScene.LoadAssets());
        string SignUp(string email, string password)
        {
            membership.uyeOlEmail.text = email;
            membership.uyeOlParola.text = password;
            membership.UyeOl();
            Until(() => membership.uyeOlButon.interactable);
            return membership.uyeOlHata.text;
        }
        string LogIn(string email, string password)
        {
            membership.girisYapEmail.text = email;
            membership.girisYapParola.text = password;
            membership.GirisYap();
            Until(() => membership.girisYapButon.interactable);
            return membership.girisYapHata.text;
        }

        // An address with no @, and one in display-name form with angle brackets, are both
        // rejected as a bad email format.
        Assert.Equal(membership.incorrectEmailFormat, SignUp("pamuk", "miyav"));
        Assert.Equal(membership.incorrectEmailFormat, LogIn("Pamuk <pamuk@example.com>", "miyav"));
        Assert.Equal(membership.invalidInput, SignUp("tekir@example.com", ""));
        Assert.Equal(membership.emailExists, SignUp("pamuk@example.com", "miyav"));
        Assert.Equal(membership.passwordOrEmailIncorrect, LogIn("tekir@example.com", "miyav"));
        Assert.Equal(membership.passwordOrEmailIncorrect, LogIn("pamuk@example.com", "hav"));
        // The test expects no server at this address, so the request fails without a server code
        // and the form shows unknownError.
        PawpawApi.instance.apiRoot = "http://127.0.0.1:1";
        Assert.Equal(membership.unknownError, LogIn("pamuk@example.com", "miyav"));
        // A failed log-in leaves the player in the Membership scene.
        Assert.Equal("Membership", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PawpawApiKeepsTheTokenAndTellsServerErrorsFromUnexpectedOnes()
    {
        ApiStatus status = null;
        PawpawApi.instance.Post<ApiStatus>("/members/register", new EmailPassword("pamuk@example.com", "miyav"), s => status = s);
        Until(() => status != null);
        Assert.Equal("ok", status.status);
        string token = PlayerPrefs.GetString("ApiToken");
        // Registering stores the token in PlayerPrefs under ApiToken, and the test expects it to
        // be 32 characters long.
        Assert.Equal(32, token.Length);

        // After the API object is destroyed, PawpawApi.instance still gives the same token, and
        // apiRoot is set again on the instance now in use.
        Object.DestroyImmediate(PawpawApi.instance.gameObject);
        Assert.Equal(token, PawpawApi.instance.token);
        PawpawApi.instance.apiRoot = server.Url;
        var info = (Dictionary<string, object>)Post("/members/info", new Dictionary<string, object>());
        Assert.Equal("pamuk@example.com", ((Dictionary<string, object>)info["user"])["email"]);

        ApiError error = null;
        PawpawApi.instance.Post<ApiStatus>("/members/login", new EmailPassword("pamuk@example.com", "hav"), null, e => error = e);
        Until(() => error != null);
        Assert.Equal("0x03", error.code);
        // A wrong password is a server error, so unexpected is false; the failed connection at the
        // end of this test has unexpected set to true.
        Assert.False(error.unexpected);
        PawpawApi.instance.token = "stale";
        Assert.Equal("0x04", ((ApiError)Post("/members/info", new Dictionary<string, object>())).code);
        PawpawApi.instance.apiRoot = "http://127.0.0.1:1";
        Assert.True(((ApiError)Post("/members/info", new Dictionary<string, object>())).unexpected);
    }

    [Fact]
    public void ActionManagerSavesTheStateWithEachActionAndLoadsItBack()
    {
        Register("pamuk@example.com");
        var experience = Float(35);
        var level = Int(1);
        ActionManager actions = Actions(experience, level);
        bool loaded = false;
        actions.LoadData(() => loaded = true);
        Until(() => loaded);
        Assert.Equal(35f, experience.Value);

        experience.Value = 150;
        level.Value = 2;
        // The state is saved along with the LevelUp action, and then the local values are reset so
        // that only a load can bring back 150 and 2.
        actions.SaveAction("LevelUp", new List<object> { level, 5 });
        experience.Value = 0;
        level.Value = 1;
        // The load is repeated until it gives the saved 150, so the test does not depend on when
        // the save reaches the server.
        Until(() =>
        {
            loaded = false;
            actions.LoadData(() => loaded = true);
            Until(() => loaded);
            return experience.Value == 150;
        });
        Assert.Equal(2, level.Value);
    }
}
