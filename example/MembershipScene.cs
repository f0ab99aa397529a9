/*
 * Builds in code what the Membership scene would hold. LoadAssets makes the pet's saved variables
 * and the ActionManager over them. Load switches to the scene and builds a canvas with three
 * panels, their fields, buttons, error texts and messages, then hands them all to a
 * MembershipController. The same ActionManager can be passed to several Load calls, so the saved
 * state outlives each scene load.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part for the first scene, Membership: the assets it uses and its objects with their
/// fields, as the scene would hold them, woken together as Unity wakes a loaded scene.
/// </summary>
public static class MembershipScene
{
    /// <summary>
    /// The pet's saved variables, each in its file under persistentDataPath, and the ActionManager
    /// whose state holds them.
    /// </summary>
    public static ActionManager LoadAssets()
    {
        // Name and file path are the same string, so each variable's file is named after it; the
        // name starts as Pawpaw, level starts as 1, and experience keeps its default.
        var petName = Host.CreateAsset<StringVariable>(v => { v.name = v.filePath = "name"; v.Value = "Pawpaw"; });
        var experience = Host.CreateAsset<FloatVariable>(v => v.name = v.filePath = "experience");
        var level = Host.CreateAsset<IntVariable>(v => { v.name = v.filePath = "level"; v.Value = 1; });
        var state = Host.CreateAsset<DictionaryVariable>(d => d.vars = new List<KeyValuePair>
        {
            new KeyValuePair { value = petName },
            new KeyValuePair { value = experience },
            new KeyValuePair { value = level },
        });
        return Host.CreateAsset<ActionManager>(a => a.state = state);
    }

    public static MembershipController Load(ActionManager actionManager)
    {
        // Unity carries out LoadScene on the next frame, so a frame runs here before the canvas is
        // built in the new scene.
        SceneManager.LoadScene("Membership");
        Host.Frame();
        var canvas = new GameObject("Canvas");
        // The canvas stays inactive until every field is set; Unity wakes components on an
        // inactive object only when it is activated, so the controller wakes with its fields
        // filled.
        canvas.SetActive(false);
        GameObject Panel(string name)
        {
            var panel = new GameObject(name);
            panel.transform.SetParent(canvas.transform);
            return panel;
        }
        // Both panels get children named Email and Parola; only the parent tells them apart.
        T Child<T>(GameObject panel, string name) where T : Component
        {
            var child = new GameObject(name);
            child.transform.SetParent(panel.transform);
            return child.AddComponent<T>();
        }
        // Each message is a fresh StringVariable of its own, not a localized string.
        StringVariable Message(string text) => Host.CreateAsset<StringVariable>(v => v.Value = text);

        var membership = canvas.AddComponent<MembershipController>();
        membership.uyeOlPanel = Panel("UyeOlPanel");
        membership.girisYapPanel = Panel("GirisYapPanel");
        membership.karsilamaPanel = Panel("KarsilamaPanel");
        membership.uyeOlEmail = Child<InputField>(membership.uyeOlPanel, "Email");
        membership.uyeOlParola = Child<InputField>(membership.uyeOlPanel, "Parola");
        membership.uyeOlButon = Child<Button>(membership.uyeOlPanel, "UyeOlButon");
        membership.uyeOlHata = Child<Text>(membership.uyeOlPanel, "Hata");
        membership.girisYapEmail = Child<InputField>(membership.girisYapPanel, "Email");
        membership.girisYapParola = Child<InputField>(membership.girisYapPanel, "Parola");
        membership.girisYapButon = Child<Button>(membership.girisYapPanel, "GirisYapButon");
        membership.girisYapHata = Child<Text>(membership.girisYapPanel, "Hata");
        membership.unknownError = Message("Something went wrong, please try again.");
        membership.invalidInput = Message("Please fill in your email and password.");
        membership.emailExists = Message("This email is already registered.");
        membership.passwordOrEmailIncorrect = Message("Your email or password is incorrect.");
        membership.incorrectEmailFormat = Message("Please enter a valid email address.");
        membership.actionManager = actionManager;
        canvas.SetActive(true);
        // This runs only after activation, once the controller is awake; callers switch panels
        // after Load returns.
        membership.KarsilamaPanel();
        return membership;
    }
}
