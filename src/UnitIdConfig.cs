/*
 * Serializable pair linking an AdUnit asset to its unit id string.
 */
using UnityEngine;

[System.Serializable]
public class UnitIdConfig
{
    public AdUnit unit;
    public string id;
}
