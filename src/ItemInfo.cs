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
