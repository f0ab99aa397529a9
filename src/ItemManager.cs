/*
 * Keeps the list of foods the player owns; FeedPrizeFood removes each treat that is fed.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Item/Manager")]
public class ItemManager : ScriptableObject
{
    public List<ItemInfo> OwnedFoods = new List<ItemInfo>();
}
