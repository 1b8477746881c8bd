/*
 * Connects the game to OnlinePlayService as a lazily created singleton. Lobby actions such as
 * sign-in, matchmaking and invitations go to the service. The service's room callbacks come back
 * through the RoomListener methods to whichever lobbyListener or updateListener is set. Car state,
 * finish and failure travel as space-separated UTF-8 text, which is parsed back into
 * updateListener calls. The pending invitation and the room's map are state shared between the
 * invitation callback and the accept and decline methods.
 */
using OnlinePlay;
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public class MPController : RoomListener
{
    /// <summary>
    /// Created on the first read of Instance and kept from then on.
    /// </summary>
    private static MPController instance;

    public static MPController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new MPController();
            }
            return instance;
        }
    }

    /// <summary>
    /// Set by the lobby and game controllers. Either may be null or on a destroyed object, which
    /// IsAlive checks before each call.
    /// </summary>
    public MPLobbyListener lobbyListener;
    public MPUpdateListener updateListener;

    /// <summary>
    /// Invitation waiting for an answer, shared by the inbox, the received callback and the accept
    /// and decline methods.
    /// </summary>
    private Invitation invitation;
    private int invitationMap = -1;

    private MPController()
    {
    }

    public string GetMyName()
    {
        return OnlinePlayService.PlayerName;
    }

    public bool IsAuthenticated()
    {
        return OnlinePlayService.IsAuthenticated;
    }

    public void SignIn()
    {
        // The invitation callback is registered before authenticating. The sign-in result only
        // reaches a live lobby listener.
        OnlinePlayService.InvitationReceived = OnInvitationReceived;
        OnlinePlayService.Authenticate((bool success) =>
        {
            if (IsAlive(lobbyListener)) lobbyListener.OnSignInStatusUpdate(success);
        });
    }

    public void SignOut()
    {
        // Signing out drops any pending invitation.
        invitation = null;
        OnlinePlayService.SignOut();
    }

    public void StartMatchMaking()
    {
        // -1 marks a quick match for GetInvitationMapIndex.
        invitationMap = -1;
        OnlinePlayService.CreateQuickGame(this);
    }

    public void StartWithInvitation()
    {
        // The inviter's own selected map is sent as the room's variant and kept as the invitation
        // map.
        invitationMap = MapSelector.SELECTED_MAP;
        OnlinePlayService.CreateWithInvitationScreen(invitationMap, this);
        if (IsAlive(lobbyListener)) lobbyListener.OnLobbyStatusUpdate(Localizator.Instance().GetString(LANG.Key.WAITING_FOR_PLAYER));
    }

    public void ShowInvitations()
    {
        OnlinePlayService.ShowInvitationInbox((Invitation picked) =>
        {
            invitation = picked;
            AcceptInvitation();
        });
    }

    public void AcceptInvitation()
    {
        if (invitation == null)
        {
            if (IsAlive(lobbyListener)) lobbyListener.OnGameCanceled();
            return;
        }
        // The field is cleared before accepting, so a second call with nothing pending cancels the
        // game through the lobby listener.
        Invitation accepted = invitation;
        invitation = null;
        // The joining player takes the map from the invitation's variant.
        invitationMap = accepted.Variant;
        OnlinePlayService.AcceptInvitation(accepted, this);
    }

    public void DeclineInvitation()
    {
        if (invitation == null) return;
        OnlinePlayService.DeclineInvitation(invitation);
        invitation = null;
    }

    public void LeaveGame()
    {
        OnlinePlayService.LeaveRoom();
    }

    // the map sent with the invitation of the room, -1 for a quick match
    public int GetInvitationMapIndex()
    {
        return invitationMap;
    }

    // the same on both sides of a room
    public int GetParkingIndex()
    {
        string room = OnlinePlayService.RoomId;
        int hash = 0;
        if (room != null)
        {
            // Multiplies by 31 per character and masks off the sign bit, so the result stays
            // non-negative. For example, room "ab" gives 97, then 97 * 31 + 98 = 3105. A null room
            // gives 0.
            foreach (char c in room) hash = (hash * 31 + c) & 0x7fffffff;
        }
        return hash;
    }

    #region messages

    // CAR px py pz rx ry rz vx vy vz | FINISH score | FAILED
    public void SendCarState(Vector3 position, Vector3 rotation, Vector3 velocity)
    {
        // Nine numbers follow CAR, three per vector from Format.
        Send("CAR " + Format(position) + " " + Format(rotation) + " " + Format(velocity));
    }

    public void SendFinished(int score)
    {
        Send("FINISH " + score);
    }

    public void SendFailed()
    {
        Send("FAILED");
    }

    private void Send(string message)
    {
        OnlinePlayService.SendMessageToAll(Encoding.UTF8.GetBytes(message));
    }

    /// <summary>
    /// Writes up to three decimals with a dot in every culture: (1.23456, 2, -0.5) gives "1.235 2
    /// -0.5".
    /// </summary>
    private static string Format(Vector3 v)
    {
        return v.x.ToString("0.###", CultureInfo.InvariantCulture) + " " + v.y.ToString("0.###", CultureInfo.InvariantCulture) + " " + v.z.ToString("0.###", CultureInfo.InvariantCulture);
    }

    private void Receive(string participantId, string message)
    {
        // Empty entries are dropped, so repeated spaces don't shift fields. A message that matches
        // none of the three shapes exactly is logged and ignored.
        string[] parts = message.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        float[] f = new float[9];
        int score;
        // CAR needs exactly 10 parts, the tag and nine floats, read as position, rotation and
        // velocity.
        if (parts.Length == 10 && parts[0] == "CAR" && ParseFloats(parts, f))
        {
            updateListener.UpdateReceived(participantId, new Vector3(f[0], f[1], f[2]), new Vector3(f[3], f[4], f[5]), new Vector3(f[6], f[7], f[8]));
        }
        else if (parts.Length == 2 && parts[0] == "FINISH" && int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out score))
        {
            updateListener.PlayerFinished(participantId, false, score);
        }
        else if (parts.Length == 1 && parts[0] == "FAILED")
        {
            updateListener.PlayerFinished(participantId, true, 0);
        }
        else
        {
            Log.w("unknown message: " + message);
        }
    }

    private static bool ParseFloats(string[] parts, float[] values)
    {
        for (int i = 0; i < values.Length; i++)
        {
            // parts[i + 1] skips the tag. The loop stops at the first number that fails to parse.
            if (!float.TryParse(parts[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out values[i])) return false;
        }
        return true;
    }

    #endregion messages

    #region service callbacks

    private void OnInvitationReceived(Invitation received)
    {
        // busy in a room: it stays in the inbox
        if (OnlinePlayService.RoomId != null) return;

        invitation = received;
        // Only the lobby scene's controller is told directly.
        if (lobbyListener is MPLobbyController && IsAlive(lobbyListener))
        {
            lobbyListener.OnInvitationReceived(received.Inviter.DisplayName, received.Variant);
        }
        else
        {
            // outside the lobby the platform's notification takes it; the lobby joins it when it opens
            MainMenuController.INVITATION_ACCEPTED = true;
        }
    }

    void RoomListener.OnRoomSetupProgress(float percent)
    {
        // The service reports percent, and the listener gets a fraction: 40 becomes 0.4.
        if (IsAlive(lobbyListener)) lobbyListener.OnGameSetupProgress(percent / 100f);
    }

    void RoomListener.OnRoomConnected(bool success)
    {
        if (!IsAlive(lobbyListener)) return;
        if (success)
        {
            lobbyListener.OnGameStart();
        }
        else
        {
            lobbyListener.OnGameCanceled();
        }
    }

    void RoomListener.OnParticipantLeft(Participant participant)
    {
        if (IsAlive(updateListener)) updateListener.PlayerLeftRoom(participant.Id);
    }

    void RoomListener.OnMessageReceived(Participant sender, byte[] data)
    {
        if (IsAlive(updateListener)) Receive(sender.Id, Encoding.UTF8.GetString(data));
    }

    #endregion service callbacks

    // a listener on a destroyed object is gone
    private static bool IsAlive(object listener)
    {
        // Unity's == reports a destroyed object as null. A listener that isn't a
        // UnityEngine.Object casts to null and counts as alive whenever the reference is set.
        UnityEngine.Object o = listener as UnityEngine.Object;
        return listener != null && (ReferenceEquals(o, null) || o != null);
    }
}
