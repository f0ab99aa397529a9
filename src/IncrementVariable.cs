using System;
using UnityEngine;

/// <summary>
/// Adds its amount to a number variable (Int, Float or Double) when applied, e.g. as a level-up
/// effect.
/// </summary>
[CreateAssetMenu(menuName = "Variable/Increment")]
public class IncrementVariable : ScriptableObject
{
  public SScriptableObject variable;
  public float amount;

  public void Apply() {
    variable.Deserialize(Convert.ToDouble(variable.Serialize()) + amount);
  }
}
