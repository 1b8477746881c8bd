/*
 * Gives static access to one loading overlay. Awake copies the scene's panel and its first child
 * Text into static fields, so other code can call Show and Close without holding a reference.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILoading  : MonoBehaviour {
    public GameObject loadingGameObject;

    public static GameObject loadingPanel;

    public static Text loadingText;

    /// <summary>
    /// This must run before any static call, or loadingPanel is null and Show or Close throw
    /// NullReferenceException. If several instances exist, the last one to wake wins.
    /// </summary>
    void Awake()
    {
        loadingPanel = loadingGameObject;
        loadingText = loadingPanel.GetComponentInChildren<Text>();
    }

    public static void Show(string message = "loading...")
    {
        message =  Localizator.Instance().GetString(LANG.Key.LOADING);
        // GetComponentInChildren can return null when the panel has no Text. In that case the
        // label is skipped but the panel still appears.
        if (loadingText != null)
        {
            loadingText.text = message;
        }

        loadingPanel.gameObject.SetActive(true);
    }

    public static void Close()
    {
        loadingPanel.gameObject.SetActive(false);
    }
}
