using System;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start, doing Unity's part for the first scene: starts the game server stand-in on loopback,
/// loads the Membership scene, registers with the email and password given, then logs in, and
/// prints each step's outcome.
/// </summary>
static class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.Error.WriteLine("usage: Example <email> <password>");
            return 2;
        }
        using (GameServer server = GameServer.Start())
        {
            Console.WriteLine("game server stand-in on " + server.Url);
            PawpawApi.instance.apiRoot = server.Url;
            ActionManager actionManager = MembershipScene.LoadAssets();

            MembershipController membership = MembershipScene.Load(actionManager);
            membership.UyeOlPanel();
            membership.uyeOlEmail.text = args[0];
            membership.uyeOlParola.text = args[1];
            membership.UyeOl();
            if (!Reached("register", "SelectCharacter", membership.uyeOlHata))
                return 1;

            membership = MembershipScene.Load(actionManager);
            membership.GirisYapPanel();
            membership.girisYapEmail.text = args[0];
            membership.girisYapParola.text = args[1];
            membership.GirisYap();
            if (!Reached("log in", "RoomGame", membership.girisYapHata))
                return 1;
            Console.WriteLine("saved state loaded: " + actionManager.state.GetJSON());
            return 0;
        }
    }

    /// <summary>
    /// Runs frames until the scene changes or the form shows a message, for at most ten seconds.
    /// </summary>
    static bool Reached(string step, string scene, UnityEngine.UI.Text message)
    {
        for (int i = 0; i < 2000 && SceneManager.GetActiveScene().name == "Membership" && string.IsNullOrEmpty(message.text); i++)
        {
            Thread.Sleep(5);
            Host.Frame();
        }
        string active = SceneManager.GetActiveScene().name;
        Console.WriteLine($"{step}: scene {active}, message \"{message.text}\"");
        return active == scene;
    }
}
