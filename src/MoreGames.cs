/*
 * Button that opens the store address supplied by the remote configuration when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoreGames : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
        GetComponent<Button>().onClick.AddListener(() => OnClick());
    }

    public void OnClick()
    {
        Application.OpenURL(WebConfigurator.Instance.InterstitialStoreUrl);
    }
}
