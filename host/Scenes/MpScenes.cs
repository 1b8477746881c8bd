// The online-play scenes: "mp_lobby" and "mp_game", the sign-in panel of vehicle select, and the parking spots of the "empty" levels.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void LobbyScene()
    {
        Transform canvas = Ui.Obj("Canvas").transform;
        Services(canvas);
        MPLobbyController lobby = Ui.Add<MPLobbyController>("Lobby", canvas);

        // The menu, iOS menu, status, update and invitation panels all start inactive, as does
        // SignOut; the lobby controller shows them itself.
        lobby.menuPanel = Ui.Obj("Menu", canvas, false);
        Transform menu = lobby.menuPanel.transform;
        lobby.lblTitle = Ui.Label(menu, "Title");
        lobby.btnHelp = Ui.Button(menu, "Help");
        lobby.btnConnect = Ui.Button(menu, "Invite");
        lobby.btnInvitations = Ui.Button(menu, "Invitations");
        // Only QuickMatch gets a click listener here; the other lobby buttons are handed to the
        // controller unwired.
        Ui.Button(menu, "QuickMatch", lobby.OnStartMatchmakingClicked);
        lobby.btnShare = Ui.Button(menu, "Share");
        lobby.btnSignOut = Ui.Button(canvas, "SignOut", null, false);
        lobby.menuPanelIOS = Ui.Obj("MenuIOS", canvas, false);

        lobby.statusPanel = Ui.Obj("StatusPanel", canvas, false);
        Transform status = lobby.statusPanel.transform;
        // The progress bar is an image named Bar inside a Progress object of the status panel.
        lobby.progressBar = Ui.Image(Ui.Obj("Progress", status).transform, "Bar");
        lobby.spinner = Ui.Obj("Spinner", status);
        lobby.lblMessage = Ui.Label(status, "Message");
        lobby.btnCancel = Ui.Button(status, "Cancel");

        lobby.panelUpdate = Ui.Obj("UpdatePanel", canvas, false);
        // The update panel's text comes from the YOU_MUST_UPDATE_GAME key through a
        // TextLocalizator, not a fixed string.
        Ui.Localized(lobby.panelUpdate.transform, "Text", LANG.Key.YOU_MUST_UPDATE_GAME);
        lobby.btnUpdateNow = Ui.Button(lobby.panelUpdate.transform, "Update");
        lobby.btnUpdateClose = Ui.Button(lobby.panelUpdate.transform, "Close");

        lobby.panelInvitation = Ui.Obj("InvitationPanel", canvas, false);
        lobby.invitationMessage = Ui.Label(lobby.panelInvitation.transform, "Message");
        lobby.btnAcceptInvitation = Ui.Button(lobby.panelInvitation.transform, "Accept");
        lobby.btnDeclineInvitation = Ui.Button(lobby.panelInvitation.transform, "Decline");
    }

    static void MpGameScene()
    {
        // Builds on the single-player game scene. The canvas is found as the parent of the XP
        // label. MPGameController goes on the GameController's own object, because it looks up
        // GameController and ScoreController there with GetComponent.
        GameController game = Game();
        Transform canvas = game.lblXP.transform.parent;
        MPGameController mp = game.gameObject.AddComponent<MPGameController>();
        // The opponent prefab carries MPOpponentController, which MPGameController fetches from
        // the copy it instantiates.
        mp.opponentCar = Engine.CreatePrefab("OpponentCar", car => car.AddComponent<MPOpponentController>());
        // The message panel starts hidden, and its Quit button uses the game's own quit handler.
        mp.panelMessage = Ui.Obj("MessagePanel", canvas, false);
        mp.lblMessage = Ui.Label(mp.panelMessage.transform, "Text");
        Ui.Button(mp.panelMessage.transform, "Quit", game.OnQuitClicked);
        Ui.Add<OpponentIndicator>("OpponentIndicator");
        Ui.Add<GameStateTester>("GameStateTester");

        // A trigger box tagged "pedestrian", placed 90 units along z from the origin.
        GameObject pedestrian = Ui.Obj("Pedestrian");
        pedestrian.tag = "pedestrian";
        pedestrian.AddComponent<BoxCollider>().isTrigger = true;
        pedestrian.transform.position = new Vector3(0, 0, 90);
    }

    // The parking spots of online play, one of them shared by both players: straight ahead of the start.
    static void OnlinePlayLevel(int map)
    {
        Transform finish = Ui.Add<MPFinish>("MPFinish").transform;
        // The spots sit at z = 20 and z = 20 + 30 = 50. Each is a 6 x 4 x 8 trigger box under the
        // MPFinish object.
        for (int i = 0; i < 2; i++)
        {
            FinishCollider spot = Ui.Add<FinishCollider>("Spot" + i, finish);
            spot.transform.position = new Vector3(0, 0, 20 + 30 * i);
            spot.GetComponent<BoxCollider>().isTrigger = true;
            spot.GetComponent<BoxCollider>().size = new Vector3(6, 4, 8);
        }
    }
}
