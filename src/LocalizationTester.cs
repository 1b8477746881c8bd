/*
 * Sets the saved language from a UI index and refreshes every active localized text.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationTester : MonoBehaviour
{
    private Localizator.Language lang;

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void OnChangeLocale(int index)
    {
        // The index maps directly onto the Language enum, so index 0 is NOT_SET, which Reload
        // treats as English.
        Localizator.SetLanguage((Localizator.Language)index);

        Localizator.Instance().Reload();

        var localizations = FindObjectsOfType<TextLocalizator>();
        for (int i = 0; i < localizations.Length; ++i)
        {
            localizations[i].UpdateText();
        }
    }
}
