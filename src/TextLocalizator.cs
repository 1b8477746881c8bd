/*
 * Fills the Text on this object with the localized string for stringId, wrapped by prepend and
 * append, whenever the object is enabled or UpdateText is called.
 */
using UnityEngine.UI;

public class TextLocalizator : UnityEngine.MonoBehaviour
{
    public LANG.Key stringId;
    public string   append = string.Empty;
    public string   prepend = string.Empty;

    private void OnEnable()
    {
        UpdateText();
    }

    public void UpdateText()
    {
        Text text = GetComponent<Text>();
        text.text = prepend + Localizator.Instance().GetString(stringId).ToUpper() + append;
    }
}
