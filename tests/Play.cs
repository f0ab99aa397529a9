using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds a scene as Unity loads one and plays it through the engine stand-in: objects are made
/// asleep, get their components and fields, then wake together. Each test starts from a cleared
/// engine, a fresh ads SDK and PawpawApi pointed at the game server stand-in on this machine.
/// </summary>
public abstract class Play : IDisposable
{
    protected readonly GameServer server = GameServer.Start();
    readonly List<GameObject> asleep = new List<GameObject>();
    GameObject prefabs;

    protected Play()
    {
        Host.Clear();
        NoVideo();
        PawpawApi.instance.apiRoot = server.Url;
    }

    /// <summary>
    /// A fresh ads SDK, with no video loaded.
    /// </summary>
    protected static void NoVideo() => typeof(RewardBasedVideoAd).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);

    public void Dispose()
    {
        Host.Clear();
        server.Dispose();
    }

    protected GameObject New(string name, float x = 0, float y = 0, string tag = "Untagged", GameObject parent = null)
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null)
            go.transform.SetParent(parent.transform);
        else
        {
            go.SetActive(false);
            asleep.Add(go);
        }
        go.transform.position = new Vector3(x, y);
        return go;
    }

    protected GameObject Prefab(string name, string tag = "Untagged")
    {
        if (prefabs == null)
            prefabs = New("Prefabs");
        asleep.Remove(prefabs);
        return New(name, tag: tag, parent: prefabs);
    }

    protected static T Add<T>(GameObject go, Action<T> fields = null) where T : Component
    {
        T component = go.AddComponent<T>();
        fields?.Invoke(component);
        return component;
    }

    /// <summary>
    /// Wakes the scene's objects in the order they were made.
    /// </summary>
    protected void Wake()
    {
        foreach (GameObject go in asleep)
            go.SetActive(true);
        asleep.Clear();
    }

    protected static void Frames(int count = 1, float seconds = 1f / 60f)
    {
        for (int i = 0; i < count; i++)
            Host.Frame(seconds);
    }

    /// <summary>
    /// Runs frames until the condition holds, as answers from the server come in.
    /// </summary>
    protected static void Until(Func<bool> condition)
    {
        for (int i = 0; i < 400 && !condition(); i++)
        {
            Thread.Sleep(5);
            Host.Frame();
        }
        Assert.True(condition());
    }

    /// <summary>
    /// Posts through PawpawApi and runs frames until the answer, or the ApiError, is in.
    /// </summary>
    protected static object Post(string url, object body)
    {
        object answer = null;
        PawpawApi.instance.Post(url, body, a => answer = a ?? string.Empty, e => answer = e);
        Until(() => answer != null);
        return answer;
    }

    /// <summary>
    /// Registers a member, whose token PawpawApi then keeps.
    /// </summary>
    protected static void Register(string email, string password = "miyav") =>
        Assert.IsType<Dictionary<string, object>>(Post("/members/register", new Dictionary<string, object> { ["email"] = email, ["password"] = password }));

    /// <summary>
    /// A main camera at the origin showing 10 world units of height on the default screen.
    /// </summary>
    protected Camera MainCamera() => Add<Camera>(New("Main Camera", tag: "MainCamera"));

    /// <summary>
    /// The mouse at a world point, seen through MainCamera (192 pixels a unit).
    /// </summary>
    protected static void Mouse(float x, float y, bool pressed) => Host.SetMouse(new Vector2(540 + x * 192, 960 + y * 192), pressed);

    /// <summary>
    /// A Text with a script that shows something on it.
    /// </summary>
    protected Text Label<T>(string name, Action<T> fields = null) where T : Component
    {
        Text text = Add<Text>(New(name));
        Add(text.gameObject, fields);
        return text;
    }

    /// <summary>
    /// An AdsManager whose rewarded, banner and interstitial default unit ids are set.
    /// </summary>
    protected static AdsManager Ads(string rewarded = "rewarded-unit") => Asset<AdsManager>(a => a.Configuration = Asset<AdsConfig>(c =>
    {
        c.appId = "app";
        c.rewarded.defaultUnitId = rewarded;
        c.banner.defaultUnitId = "banner-unit";
        c.interstitial.defaultUnitId = "interstitial-unit";
    }));

    protected static T Asset<T>(Action<T> fields = null) where T : ScriptableObject => Host.CreateAsset(fields);

    protected static FloatVariable Float(float value = 0) => Asset<FloatVariable>(v => v.Value = value);

    protected static IntVariable Int(int value = 0) => Asset<IntVariable>(v => v.Value = value);

    protected static BoolVariable Bool(bool value = false) => Asset<BoolVariable>(v => v.Value = value);

    protected static StringVariable String(string value) => Asset<StringVariable>(v => v.Value = value);

    /// <summary>
    /// An ActionManager whose state holds the pet's name, experience and level.
    /// </summary>
    protected static ActionManager Actions(FloatVariable experience = null, IntVariable level = null, string name = "Pamuk") =>
        Asset<ActionManager>(a => a.state = Asset<DictionaryVariable>(d => d.vars = new List<KeyValuePair>
        {
            new KeyValuePair { key = "name", value = String(name) },
            new KeyValuePair { key = "experience", value = experience ?? Float() },
            new KeyValuePair { key = "level", value = level ?? Int(1) },
        }));
}
