using UnityEngine;

/// <summary>
/// Enum values are their declaration order, so reordering changes any stored integers.
/// </summary>
public enum PriceUnit
{
    Coins,
    Diamonds,
}

public enum LevelInfoType
{
    LevelHigh,
    LevelLow,
    LevelExperience,
    LevelHighMinusLow,
};

/// <summary>
/// A food item: the sprite it shows and how much it raises the food it feeds.
/// </summary>
[CreateAssetMenu(menuName = "Item/Food")]
public class ItemInfo : ScriptableObject
{
    public Sprite sprite;
    public float amount;
}
