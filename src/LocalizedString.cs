using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Serializable pair used because Unity cannot serialize a Dictionary.
/// </summary>
[System.Serializable]
public class Translation {
  public Language language;
  public string text;
}

/// <summary>
/// A string variable whose value is its text in the current language; LocalizationManager sets it
/// when the language changes.
/// </summary>
[CreateAssetMenu(menuName = "Localization/String")]
public class LocalizedString : StringVariable, ISerializationCallbackReceiver
{
  public string id;
  public string description;

  public Dictionary<Language, string> translationsDictionary = new Dictionary<Language, string>();
  public List<Translation> translations = new List<Translation>();

  /// <summary>
  /// Rebuilds the dictionary from the list; entries with a null language are skipped, and a later
  /// duplicate language overwrites an earlier one.
  /// </summary>
  public void OnAfterDeserialize() {
    foreach (Translation t in translations) {
      if (t.language != null) {
        translationsDictionary[t.language] = t.text;
      }
    }
  }

  /// <summary>
  /// Only adds or updates list entries, as UnitDictionary does.
  /// </summary>
  public void OnBeforeSerialize() {
    foreach (Language language in translationsDictionary.Keys) {
      Translation found = translations.Find(t => t.language == language);
      if (found != null) {
        found.text = translationsDictionary[language];
      } else {
        translations.Add(new Translation() { language = language, text = translationsDictionary[language] });
      }
    }
  }
}
