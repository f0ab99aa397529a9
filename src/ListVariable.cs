/*
 * Saves and loads a list of assets as one JSON array, each element going through its own Serialize
 * and Deserialize.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Variable/List")]
public class ListVariable : GenericListVariable<SScriptableObject>{}

public class GenericListVariable<T> : SScriptableObject where T : SScriptableObject {

  public List<T> list = new List<T>();

  public override void Deserialize(object input)
  {
      int i = 0;
      foreach (object obj in input as List<object>) {
        // Elements are matched by position: item i of the input goes into list[i]. The input
        // therefore may not hold more items than the list.
        list[i].Deserialize(obj);
        i += 1;
      }
  }

  public override object Serialize()
  {
      List<object> returnList = new List<object>();
      foreach (T obj in list) {
        returnList.Add(obj.Serialize());
      }
      return returnList;
  }
}
