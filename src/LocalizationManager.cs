using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Localization/Manager")]
public class LocalizationManager : ScriptableObject
{
  /// <summary>
  /// The enabled manager, which languages register with from the editor.
  /// </summary>
  public static LocalizationManager instance;
  public List<Language> languages = new List<Language>();
  public Language defaultLanguage;
  public Language currentLanguage;
  public List<LocalizedString> strings = new List<LocalizedString>();

  void OnEnable() {
    instance = this;
  }

  void OnDisable() {
    if (instance == this) {
      instance = null;
    }
  }

  public void AddLanguage(Language language) {
    if (!languages.Contains(language)) {
      languages.Add(language);
    }
  }

  /// <summary>
  /// A string missing a translation for the language throws.
  /// </summary>
  public void ChangeLanguage(Language language) {
    currentLanguage = language;
    foreach (LocalizedString locString in strings) {
      locString.Value = locString.translationsDictionary[language];
    }
  }
}
