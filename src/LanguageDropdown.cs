/*
 * Fills a UI Dropdown with the localization manager's languages, selects the current one, and
 * switches language when the player picks another; ExecuteInEditMode makes OnEnable run in the
 * editor as well.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class LanguageDropdown : MonoBehaviour
{
    private Dropdown dropdown;
    public LocalizationManager localizationManager;
    public string sortingLayer = "UI";

    private void OnEnable() {
        dropdown = GetComponent<Dropdown>();

        // Clear Existing Options
        dropdown.ClearOptions();

        List<Dropdown.OptionData> options = new List<Dropdown.OptionData>();

        // Add New Options
        foreach(Language language in localizationManager.languages) {
            options.Add(new Dropdown.OptionData(language.visibleName));
        }

        // Set Options to The Drop Down
        dropdown.AddOptions(options);

        // Select Current Language
        dropdown.value = localizationManager.languages.FindIndex(a => a == localizationManager.currentLanguage);
        dropdown.RefreshShownValue();
        dropdown.onValueChanged.AddListener(onValueChanged);
    }

    void onValueChanged(int arg0) {
        // Options were added in list order, so the selected index is also the language's index in
        // the list.
        localizationManager.ChangeLanguage(localizationManager.languages[dropdown.value]);
        dropdown.RefreshShownValue();
    }

    public void OnDropDownClicked()
    {
        // This local hides the field; it finds the "Dropdown List" child that Unity's Dropdown
        // creates while open and sets its Canvas sorting layer.
        Transform dropdown = transform.Find("Dropdown List");
        if (dropdown != null)
        {
            dropdown.GetComponent<Canvas>().sortingLayerName = this.sortingLayer;
        }
    }


}
