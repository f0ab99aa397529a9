/*
 * Holds the identifier constant for the feed-your-cat achievement.
 */
using GooglePlayGames;
using UnityEngine;

public static class GPGSIds
{
    public const string achievement_feed_your_cat = "ACHIEVEMENT_ID_PLACEHOLDER";
}
