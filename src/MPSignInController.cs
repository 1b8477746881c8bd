/*
 * Shows the multiplayer sign-in panel only when the game mode is multiplayer and MPController
 * reports no authenticated user; in that case it registers itself as lobby listener and wires the
 * sign-in and close buttons. Sign-in shows a loading overlay and asks MPController to sign in, and
 * the result returns through OnSignInStatusUpdate, which closes the overlay and hides the panel on
 * success or shows the panel again on failure. The other listener callbacks do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MPSignInController : MonoBehaviour, MPLobbyListener
{
    [Header("Sign In")]
    public GameObject panelSignIn;

    public Button btnSignIn;
    public Button btnClose;

    // Use this for initialization
    private void Start()
    {
        if (MainMenuController.GAME_MODE != MainMenuController.GameMode.MULTIPLAYER)
        {
            panelSignIn.SetActive(false);
            return;
        }
        if (MPController.Instance.IsAuthenticated())
        {
            panelSignIn.SetActive(false);
            return;
        }
        MPController.Instance.lobbyListener = this;
        // Authentication was already found false above, so this line shows the panel.
        panelSignIn.SetActive(!MPController.Instance.IsAuthenticated());
        btnSignIn.onClick.AddListener(() => OnSignInClicked());
        btnClose.onClick.AddListener(() => OnCloseClicked());
    }

    #region MPSignInController

    public void OnSignInClicked()
    {
        UILoading.Show("loading...");
        MPController.Instance.SignIn();
    }

    public void OnCloseClicked()
    {
        // The listener is cleared before the main scene loads; OnDestroy clears it again.
        MPController.Instance.lobbyListener = null;
        SceneManager.LoadSceneAsync("main");
    }

    #endregion MPSignInController

    #region MPLobbyListener

    public void OnGameSetupProgress(float progress)
    {
    }

    public void OnGameStart()
    {
    }

    public void OnInvitationReceived(string playerName, int mapIndex)
    {
    }

    public void OnLobbyStatusUpdate(string message)
    {
    }

    public void OnSignInStatusUpdate(bool status)
    {
        if (status)
        {
            UILoading.Close();
            panelSignIn.SetActive(false);
        }
        else
        {
            panelSignIn.SetActive(true);
        }
    }

    private void OnDestroy()
    {
        MPController.Instance.lobbyListener = null;
    }

    public void OnGameCanceled()
    {
    }

    #endregion MPLobbyListener
}
