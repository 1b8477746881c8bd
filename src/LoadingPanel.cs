/*
 * Shows and hides its own GameObject as a loading overlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingPanel : MonoBehaviour
{

    public Text lblLoading;

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets the label before activating; the parameterless Show keeps the previous text.
    /// </summary>
    public void Show(string message)
    {
        lblLoading.text = message;
        gameObject.SetActive(true);
    }
}
