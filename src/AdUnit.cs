/*
 * Empty asset whose identity alone serves as a key for ad slots.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Ads/Unit")]
public class AdUnit: ScriptableObject
{

}
