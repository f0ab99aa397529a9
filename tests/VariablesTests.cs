/*
 * Two tests check that variable assets keep their values across destroy and re-create when both
 * use the same filePath. One covers bool, int, float, string, double and list variables. The other
 * covers a dictionary variable holding a float and an int. Values are set, the assets are
 * destroyed with DestroyImmediate, and fresh assets with the same filePath are expected to hold
 * the old values.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class VariablesTests : Play
{
    [Fact]
    public void VariablesAreSavedOnDisableAndLoadedOnEnable()
    {
        var sleeping = Asset<BoolVariable>(v => v.filePath = "isSleeping");
        var coin = Asset<IntVariable>(v => v.filePath = "coin");
        var happy = Asset<FloatVariable>(v => v.filePath = "happy");
        var petName = Asset<StringVariable>(v => v.filePath = "petName");
        var stamp = Asset<DoubleVariable>(v => v.filePath = "stamp");
        var (first, second) = (Int(), Int());
        var list = Asset<ListVariable>(l => { l.filePath = "list"; l.list.AddRange(new[] { first, second }); });
        int changes = 0;
        // Coin is set to 250 twice but OnChange fires once, so setting the same value again does
        // not notify.
        coin.OnChange += () => changes++;
        sleeping.Value = true;
        coin.Value = 250;
        coin.Value = 250;
        happy.Value = 42.5f;
        petName.Value = "Pamuk";
        stamp.Value = 1.5e12;
        (first.Value, second.Value) = (3, 4);
        foreach (Object asset in new Object[] { sleeping, coin, happy, petName, stamp, list })
            Object.DestroyImmediate(asset);

        Assert.Equal(1, changes);
        // The coin value ends up as the text 250 in coin.json under
        // Application.persistentDataPath.
        Assert.Equal("250", File.ReadAllText(Path.Combine(Application.persistentDataPath, "coin.json")));
        Assert.True(Asset<BoolVariable>(v => v.filePath = "isSleeping"));
        Assert.Equal(250, Asset<IntVariable>(v => v.filePath = "coin").Value);
        Assert.Equal(42.5f, Asset<FloatVariable>(v => v.filePath = "happy").Value);
        Assert.Equal("Pamuk", Asset<StringVariable>(v => v.filePath = "petName").Value);
        Assert.Equal(1.5e12, Asset<DoubleVariable>(v => v.filePath = "stamp").Value);
        (first, second) = (Int(), Int());
        Asset<ListVariable>(l => { l.filePath = "list"; l.list.AddRange(new[] { first, second }); });
        Assert.Equal(new[] { 3, 4 }, new[] { first.Value, second.Value });
    }

    [Fact]
    public void DictionaryVariableRoundTripsItsVariables()
    {
        // State puts experience under the key "experience" and level with no key. The level asset
        // is named "level" both times, and its value still comes back.
        DictionaryVariable State(FloatVariable experience, IntVariable level) => Asset<DictionaryVariable>(d =>
        {
            d.filePath = "state";
            d.vars = new List<KeyValuePair> { new KeyValuePair { key = "experience", value = experience }, new KeyValuePair { value = level } };
        });
        var experience = Float();
        var level = Asset<IntVariable>(v => v.name = "level");
        var state = State(experience, level);
        experience.Value = 120.5f;
        level.Value = 2;
        Object.DestroyImmediate(state);

        experience = Float();
        level = Asset<IntVariable>(v => v.name = "level");
        State(experience, level);
        Assert.Equal(120.5f, experience.Value);
        Assert.Equal(2, level.Value);
    }
}
