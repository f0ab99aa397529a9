/*
 * A language asset that registers itself with the localization manager and exports its
 * translations as JSON. Serialize maps each localized string's id to its default-language text,
 * this language's text and, when present, a description.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Localization/Language")]
public class Language : SScriptableObject
{
  public LocalizationManager localizationManager;
  public SystemLanguage systemLanguage;
  public string visibleName;

  public override void OnEnable()
  {
      base.OnEnable();
      this.hideFlags = HideFlags.DontUnloadUnusedAsset;
  }

  public void OnValidate() {
    if (localizationManager == null) {
      // Falls back to the manager's static instance when none is assigned in the inspector.
      localizationManager = LocalizationManager.instance;
    }
    if (localizationManager != null) {
      localizationManager.AddLanguage(this);
    }
  }

  public override void OnDisable()
  {
      base.OnDisable();
  }

  public override object Serialize()
  {
      if (localizationManager != null) {
        Dictionary<string, object> dict = new Dictionary<string, object>();

        foreach (LocalizedString locString in localizationManager.strings) {
            Dictionary<string, object> lsDict = new Dictionary<string, object>();
           dict[locString.id] = lsDict;
           // "original" comes from the manager's default language, and "translation" comes from
           // this language.
           lsDict["original"] = locString.translationsDictionary[localizationManager.defaultLanguage];
           lsDict["translation"] = locString.translationsDictionary[this];
           if (locString.description != null && locString.description != string.Empty)
            lsDict["description"] = locString.description;
        }

        return dict;
      }
      // Without a manager there is nothing to export, so the method returns null.
      return null;
  }
}
