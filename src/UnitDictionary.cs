/*
 * Maps ad units to id strings in a form Unity can serialize. Lookups at runtime go through dict,
 * but Unity saves the units list. OnAfterDeserialize therefore copies the list into dict, and
 * OnBeforeSerialize writes dict back into the list. The indexer and GetId fall back to
 * defaultUnitId for unknown units, while the IDictionary members forward straight to dict.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class UnitDictionary : ISerializationCallbackReceiver, IDictionary<AdUnit, string>
{
  /// <summary>
  /// Unity does not serialize this field, so it has to be assigned in code before GetId is used in
  /// test mode.
  /// </summary>
  [System.NonSerialized]
  public string testUnitId;
  public string defaultUnitId;

  public Dictionary<AdUnit, string> dict = new Dictionary<AdUnit, string>();

  public List<UnitIdConfig> units = new List<UnitIdConfig>();

  /// <summary>
  /// Test mode takes priority, then a null unit gives the default id. For example, GetId(x, false)
  /// for an x not in dict also returns defaultUnitId through the indexer.
  /// </summary>
  public string GetId(AdUnit unit = null, bool testMode = false) {
    if (testMode)
      return testUnitId;
    
    // default unit
    if (unit == null) {
      return defaultUnitId;
    }
    else {
      return this[unit];
    }
  }

  public void OnAfterDeserialize() {
    foreach (UnitIdConfig c in units) {
      // Entries with no unit are skipped, because a null key cannot go into a Dictionary.
      if (c.unit != null) {
        dict[c.unit] = c.id;
      }
    }
  }

  /// <summary>
  /// List entries are updated in place or appended here, never removed, so the list keeps the order
  /// in which units were first added.
  /// </summary>
  public void OnBeforeSerialize() {
    // Update the list
    foreach (AdUnit k in dict.Keys) {
      bool found = false;

      foreach (UnitIdConfig c in units) {
        if (c.unit == k) {
          found = true;
          c.id = dict[k];
          break;
        }
      }
      if (!found) {
        units.Add(new UnitIdConfig() { unit = k, id = dict[k] });
      }
    }
  }

  public string this[AdUnit key] {
    get {
      // Unlike TryGetValue, a missing key gives defaultUnitId instead of failing.
      return dict.ContainsKey(key) ? dict[key] : defaultUnitId;
    }
    set {
      dict[key] = value;
    }
  }

  public int Count {
      get {
          return ((ICollection<KeyValuePair<AdUnit, string>>)dict).Count;
      }
  }
  public bool IsReadOnly {
      get {
          return ((ICollection<KeyValuePair<AdUnit, string>>)dict).IsReadOnly;
      }
  }
  public ICollection<AdUnit> Keys {
      get {
          return ((IDictionary<AdUnit, string>)dict).Keys;
      }
  }
  public ICollection<string> Values {
      get {
          return ((IDictionary<AdUnit, string>)dict).Values;
      }
  }
  
  public void Add(KeyValuePair<AdUnit, string> item) {
    ((ICollection<KeyValuePair<AdUnit, string>>)dict).Add(item);
  }
  
  public void Add(AdUnit key, string value) {
    ((IDictionary<AdUnit, string>)dict).Add(key, value);
  }
  
  public void Clear() {
    ((ICollection<KeyValuePair<AdUnit, string>>)dict).Clear();
  }
  
  public bool Contains(KeyValuePair<AdUnit, string> item) {
    return ((ICollection<KeyValuePair<AdUnit, string>>)dict).Contains(item);
  }
  
  public bool ContainsKey(AdUnit key) {
    return ((IDictionary<AdUnit, string>)dict).ContainsKey(key);
  }
  
  public void CopyTo(KeyValuePair<AdUnit, string>[] array, int arrayIndex) {
    ((ICollection<KeyValuePair<AdUnit, string>>)dict).CopyTo(array, arrayIndex);
  }
  
  public IEnumerator<KeyValuePair<AdUnit, string>> GetEnumerator() {
    return ((IEnumerable<KeyValuePair<AdUnit, string>>)dict).GetEnumerator();
  }

  public bool Remove(KeyValuePair<AdUnit, string> item) {
    return ((ICollection<KeyValuePair<AdUnit, string>>)dict).Remove(item);
  }
  
  public bool Remove(AdUnit key) {
    return ((IDictionary<AdUnit, string>)dict).Remove(key);
  }

  public bool TryGetValue(AdUnit key, out string value) {
    return ((IDictionary<AdUnit, string>)dict).TryGetValue(key, out value);
  }

  IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return ((IEnumerable<KeyValuePair<AdUnit, string>>)dict).GetEnumerator();
  }
}
