/// <summary>
/// Receives the multiplayer lobby's progress: sign-in, room setup, game start or cancellation, and
/// invitations naming a map.
/// </summary>
public interface MPLobbyListener
{
    void OnSignInStatusUpdate(bool status);

    void OnLobbyStatusUpdate(string message);

    void OnGameStart();

    void OnGameCanceled();

    void OnGameSetupProgress(float progress);

    void OnInvitationReceived(string playerName, int map);
}
