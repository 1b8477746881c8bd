/*
 * Runs the multiplayer lobby screen. On start it either shows an update prompt, when the remotely
 * configured version is newer than the built one, or wires the buttons and registers itself as
 * MPController's lobby listener. Button handlers set the local state and open the status panel
 * before asking MPController to matchmake, invite or list invitations. MPController then reports
 * back through the listener methods, which update the label, the progress bar or the invitation
 * panel, or load the game scene. The state field decides how a cancellation is shown, whether
 * incoming invitations are offered and whether Escape leaves the scene.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class MPLobbyController : MonoBehaviour, MPLobbyListener
{
    public Text lblTitle;
    public Button btnHelp;

    /// <summary>
    /// READY while idle or matchmaking, INVITING after the connect button, BROWSING_INVITATIONS
    /// while the invitation list is open; OnGameCanceled, OnInvitationReceived and Update branch on
    /// it.
    /// </summary>
    public enum State
    {
        READY, INVITING, BROWSING_INVITATIONS
    }

    // default panels
    public GameObject menuPanel;
    public GameObject menuPanelIOS;

    // iOS specific panel
    [Header("iOS")]
    public Button btnIOSConnect;
    public Button btnIOSBack;

    // status panel
    [Header("Status")]
    public GameObject statusPanel;

    public Image progressBar;
    public GameObject spinner;
    public Text lblMessage;
    public Button btnCancel;

    // sign in panel
    [Header("Sign In")]
    public Button btnSignOut;

    // lobby controls panel
    [Header("Lobby")]
    public Button btnConnect;

    public Button btnInvitations;
    public Button btnShare;

    // update game
    [Header("Update game")]
    public GameObject panelUpdate;

    public Button btnUpdateNow;
    public Button btnUpdateClose;

    // invitation
    [Header("Invitation")]
    public GameObject panelInvitation;

    public Text invitationMessage;
    public Button btnAcceptInvitation;
    public Button btnDeclineInvitation;

    private State state = State.READY;

    // Use this for initialization
    private void Start()
    {
        // When a newer version exists, only the update panel's two buttons are wired and the
        // method returns, so the lobby listener is not registered and no other button gets a
        // handler.
        if (WebConfigurator.Instance.currentVersion > GameSettings.version)
        {
            btnUpdateNow.onClick.AddListener(() => OnUpdateClicked());
            btnUpdateClose.onClick.AddListener(() => OnUpdateClose());
            panelUpdate.SetActive(true);
            return;
        }

        string name = MPController.Instance.GetMyName();
        // The title falls back to the localized multiplayer label when the player name is null or
        // empty.
        if (String.IsNullOrEmpty(name))
        {
            lblTitle.text = Localizator.Instance().GetString(LANG.Key.MULTIPLAYER);
        }
        else
        {
            lblTitle.text = name;
        }
        lblMessage.text = Localizator.Instance().GetString(LANG.Key.READY_TO_CONNECT);
        // The progress bar is hidden through its parent object, the same object ShowStatusDialog
        // toggles.
        progressBar.transform.parent.gameObject.SetActive(false);
        spinner.SetActive(false);

        btnSignOut.onClick.AddListener(() => OnSignOutClicked());

        // bind MPLobbyListener
        MPController.Instance.lobbyListener = this;
        // The update listener is cleared while the lobby is shown; callbacks for this scene go to
        // the lobby listener set above.
        MPController.Instance.updateListener = null;

        btnConnect.onClick.AddListener(() => OnInviteFriendsClicked());
        btnInvitations.onClick.AddListener(() => OnInvitationsClicked());
        btnShare.onClick.AddListener(() => Share());
        btnAcceptInvitation.onClick.AddListener(() => AcceptInvitation());
        btnDeclineInvitation.onClick.AddListener(() => DeclineInvitation());
        btnCancel.onClick.AddListener(() => CancelGame());
        btnHelp.onClick.AddListener(() => NativeHandler.ToURL("http://help.example/help.php?app=com.ixmelix.drivingschool3d&os=android"));

        btnSignOut.gameObject.SetActive(true);
        menuPanel.SetActive(true);
        menuPanelIOS.SetActive(false);

        // An invitation accepted before this scene loaded is flagged statically; it is accepted
        // only after every handler is bound, and the flag is reset so a later lobby start does not
        // accept it again.
        if (MainMenuController.INVITATION_ACCEPTED)
        {
            AcceptInvitation();
            MainMenuController.INVITATION_ACCEPTED = false;
        }
    }

    public void OnUpdateClicked()
    {
        Log.i("update clicked");
        Application.OpenURL(GameSettings.storeUrl);
    }

    public void OnUpdateClose()
    {
        Log.i("update close clicked");
        OnBackClicked();
    }

    #region UIActions

    public void OnSignOutClicked()
    {
        // Both listeners are cleared before SignOut, so no MPController callback reaches this
        // controller while the main scene loads.
        state = State.READY;
        UILoading.Show("loading...");

        // cleanup listeners
        MPController.Instance.lobbyListener = null;
        MPController.Instance.updateListener = null;

        MPController.Instance.SignOut();
        SceneManager.LoadSceneAsync("main");
    }

    public void OnBackClicked()
    {
        // Reached from the update panel's close button and from Escape in READY state.
        UILoading.Show("loading...");
        SceneManager.LoadSceneAsync("vehicle_select");
    }

    public void OnStartMatchmakingClicked()
    {
        // State stays READY here, so a cancellation during matchmaking takes the last branch of
        // OnGameCanceled.
        state = State.READY;
        // The bar is reset to 0 before the panel appears, so progress from an earlier attempt is
        // not shown.
        OnGameSetupProgress(0);
        ShowStatusDialog(true, true, true, Localizator.Instance().GetString(LANG.Key.LOOKING_FOR_OTHER_PLAYER) + "...");
        MPController.Instance.StartMatchMaking();
    }

    public void OnInviteFriendsClicked()
    {
        // INVITING keeps the status panel open with the canceled message if the game is canceled,
        // and makes OnInvitationReceived ignore incoming invitations.
        state = State.INVITING;
        OnGameSetupProgress(0);
        ShowStatusDialog(true, true, true, Localizator.Instance().GetString(LANG.Key.READY_TO_CONNECT));
        MPController.Instance.StartWithInvitation();
    }

    public void OnInvitationsClicked()
    {
        // BROWSING_INVITATIONS makes a cancellation hide the status panel instead of showing the
        // canceled message in it.
        state = State.BROWSING_INVITATIONS;
        OnGameSetupProgress(0);
        ShowStatusDialog(true, true, true, Localizator.Instance().GetString(LANG.Key.WAITING_FOR_PLAYER));
        MPController.Instance.ShowInvitations();
    }

    public void Share()
    {
        NativeHandler.ShareThisGame();
    }

    #endregion UIActions

    #region MPLobbyListener

    public void OnSignInStatusUpdate(bool status)
    {
        // no-op. handled in MPSignInController
    }

    public void OnLobbyStatusUpdate(string message)
    {
        // Replaces only the message text; panel, spinner and bar visibility stay as they are.
        lblMessage.text = message;
    }

    public void OnGameStart()
    {
        // A negative index means the game came without an invitation map, so the current selection
        // is kept; for example -1 keeps SELECTED_MAP and 2 sets it to 2.
        int invitationMap = MPController.Instance.GetInvitationMapIndex();
        MapSelector.SELECTED_MAP = invitationMap < 0 ? MapSelector.SELECTED_MAP : invitationMap;

        ShowStatusDialog(true, true, false, Localizator.Instance().GetString(LANG.Key.STARTING_THE_GAME));
        // Single mode replaces the lobby scene, so this controller goes away with it.
        SceneManager.LoadSceneAsync("mp_game", LoadSceneMode.Single);
    }

    public void OnGameCanceled()
    {
        // The game is left first; then INVITING and READY keep the panel visible with only the
        // message, while BROWSING_INVITATIONS hides the panel.
        MPController.Instance.LeaveGame();

        if (state == State.INVITING)
        {
            ShowStatusDialog(true, false, false, Localizator.Instance().GetString(LANG.Key.GAME_CANCELED));
        }
        else if (state == State.BROWSING_INVITATIONS)
        {
            ShowStatusDialog(false, false, false, Localizator.Instance().GetString(LANG.Key.GAME_CANCELED));
        }
        else
        {
            ShowStatusDialog(true, false, false, Localizator.Instance().GetString(LANG.Key.GAME_CANCELED));
        }
    }

    public void OnGameSetupProgress(float progress)
    {
        progressBar.fillAmount = progress;
    }

    public void OnInvitationReceived(string playerName, int map)
    {
        // Invitations that arrive while inviting or browsing are dropped without being shown.
        if (state != State.READY) return;
        // The map is stored before the player answers; OnGameStart may replace it with the index
        // MPController reports.
        MapSelector.SELECTED_MAP = map;
        // For a player named bob the text reads "BOB", the localized wants-to-play phrase and "!",
        // then on a new line the localized accept word and "?".
        invitationMessage.text = playerName.ToUpper() + " " + Localizator.Instance().GetString(LANG.Key.WANTS_TO_PLAY_WITH_YOU) + "!" + "\n" + Localizator.Instance().GetString(LANG.Key.ACCEPT) + "?";
        panelInvitation.SetActive(true);
    }

    #endregion MPLobbyListener

    #region modal actions (hack)

    public void AcceptInvitation()
    {
        // Shows the status panel with the progress bar but without the spinner while MPController
        // connects; also reached from Start for an invitation accepted earlier.
        panelInvitation.SetActive(false);
        ShowStatusDialog(true, false, true, Localizator.Instance().GetString(LANG.Key.CONNECTING));
        MPController.Instance.AcceptInvitation();
    }

    public void DeclineInvitation()
    {
        panelInvitation.SetActive(false);
        // Clearing the static flag keeps the next lobby start from accepting this invitation.
        MainMenuController.INVITATION_ACCEPTED = false;
        MPController.Instance.DeclineInvitation();
    }

    public void CancelGame()
    {
        // The panel is hidden directly; the state field keeps its current value.
        MPController.Instance.LeaveGame();
        statusPanel.SetActive(false);
    }

    #endregion modal actions (hack)

    #region private methods

    /// <summary>
    /// Argument order is panel, spinner, progress bar, then message; the bar is switched through
    /// its parent object.
    /// </summary>
    private void ShowStatusDialog(bool panelActive, bool spinnerActive, bool progressActive, string message)
    {
        spinner.SetActive(spinnerActive);
        progressBar.transform.parent.gameObject.SetActive(progressActive);
        lblMessage.text = message;
        statusPanel.SetActive(panelActive);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape leaves the lobby only in READY; in the other states it is ignored and the
            // Cancel button is the way out of the status panel.
            if (state == State.READY)
            {
                OnBackClicked();
            }
        }
    }
    #endregion private methods
}
