// Stands in for a phone platform's online multiplayer service (sign-in, quick match, invitations, a room
// of two, reliable messages), plain and in-process. The other player is played by the host through
// OnlinePlayService.Opponent; what the game sends to it is printed ("to opponent: <message>").
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace OnlinePlay
{
    public class Participant
    {
        public readonly string Id;
        public readonly string DisplayName;

        public Participant(string id, string displayName)
        {
            Id = id;
            DisplayName = displayName;
        }
    }

    public class Invitation
    {
        public readonly Participant Inviter;
        public readonly int Variant;

        public Invitation(Participant inviter, int variant)
        {
            Inviter = inviter;
            Variant = variant;
        }
    }

    public interface RoomListener
    {
        void OnRoomSetupProgress(float percent);

        void OnRoomConnected(bool success);

        void OnParticipantLeft(Participant participant);

        void OnMessageReceived(Participant sender, byte[] data);
    }

    public static class OnlinePlayService
    {
        public const string OpponentId = "p_2";

        class Room
        {
            public string id;
            public RoomListener listener;
            public Participant opponent;
            public bool connected;
        }

        static bool s_Authenticated;
        static string s_PlayerName;
        static string s_OpponentName = "Opponent";
        static int s_Count;
        static Room s_Room;
        static readonly List<Invitation> s_Inbox = new List<Invitation>();

        // The game's handler of an invitation that arrives while it is signed in.
        public static Action<Invitation> InvitationReceived;

        public static bool IsAuthenticated
        {
            get { return s_Authenticated; }
        }

        public static string PlayerName
        {
            get { return s_Authenticated ? s_PlayerName : null; }
        }

        public static string RoomId
        {
            get { return s_Room == null ? null : s_Room.id; }
        }

        public static void Reset()
        {
            s_Authenticated = false;
            s_PlayerName = null;
            s_OpponentName = "Opponent";
            s_Count = 0;
            s_Room = null;
            s_Inbox.Clear();
            InvitationReceived = null;
        }

        // Sign-in succeeds with the name of the setting PLAYER_NAME ("Player" without it).
        public static void Authenticate(Action<bool> callback)
        {
            string name = Environment.GetEnvironmentVariable("PLAYER_NAME");
            s_PlayerName = string.IsNullOrEmpty(name) ? "Player" : name;
            s_Authenticated = true;
            Engine.Print("online play: signed in as " + s_PlayerName);
            // The callback runs before Authenticate returns and always gets true, whereas platform
            // sign-in reports later and can report failure.
            callback(true);
        }

        public static void SignOut()
        {
            LeaveRoom();
            s_Authenticated = false;
            Engine.Print("online play: signed out");
        }

        public static void CreateQuickGame(RoomListener listener)
        {
            OpenRoom(listener);
            Engine.Print("online play: quick match, waiting for an opponent to join");
            listener.OnRoomSetupProgress(20f);
        }

        // The friend picker of the platform: the invited friend is whoever the host lets join.
        public static void CreateWithInvitationScreen(int variant, RoomListener listener)
        {
            OpenRoom(listener);
            Engine.Print("online play: invitation sent (map " + variant + "), waiting for the opponent to join");
            listener.OnRoomSetupProgress(20f);
        }

        // The inbox of the platform: the player picks the newest invitation, null when there is none.
        public static void ShowInvitationInbox(Action<Invitation> picked)
        {
            picked(s_Inbox.Count == 0 ? null : s_Inbox[s_Inbox.Count - 1]);
        }

        public static void AcceptInvitation(Invitation invitation, RoomListener listener)
        {
            if (!s_Inbox.Remove(invitation))
            {
                Engine.Print("online play: the invitation is no longer valid");
                listener.OnRoomConnected(false);
                return;
            }
            OpenRoom(listener);
            s_Room.opponent = invitation.Inviter;
            s_Room.connected = true;
            Engine.Print("online play: accepted the invitation of " + invitation.Inviter.DisplayName);
            listener.OnRoomSetupProgress(100f);
            listener.OnRoomConnected(true);
        }

        public static void DeclineInvitation(Invitation invitation)
        {
            if (s_Inbox.Remove(invitation))
            {
                Engine.Print("online play: declined the invitation of " + invitation.Inviter.DisplayName);
            }
        }

        public static void LeaveRoom()
        {
            if (s_Room == null)
            {
                return;
            }
            s_Room = null;
            Engine.Print("online play: left the room");
        }

        // Reliable message to the other participant of the room.
        public static void SendMessageToAll(byte[] data)
        {
            if (s_Room == null || !s_Room.connected || s_Room.opponent == null)
            {
                return;
            }
            Engine.Print("to opponent: " + Encoding.UTF8.GetString(data));
        }

        static void OpenRoom(RoomListener listener)
        {
            s_Room = new Room();
            s_Room.id = "room-" + (++s_Count);
            s_Room.listener = listener;
        }

        // The other player, played by the host.
        public static class Opponent
        {
            public static void SignIn(string name)
            {
                s_OpponentName = name;
                Engine.Print("online play: opponent signed in as " + name);
            }

            public static void Invite(string name, int map)
            {
                s_OpponentName = name;
                Invitation invitation = new Invitation(new Participant(OpponentId, name), map);
                s_Inbox.Add(invitation);
                Engine.Print("online play: " + name + " invites you (map " + map + ")");
                if (s_Authenticated && InvitationReceived != null)
                {
                    InvitationReceived(invitation);
                }
            }

            // Joins the room that the player opened by invitation or quick match.
            public static void Join(string name)
            {
                if (!string.IsNullOrEmpty(name))
                {
                    s_OpponentName = name;
                }
                if (s_Room == null || s_Room.connected)
                {
                    Engine.Print("online play: no room to join");
                    return;
                }
                s_Room.opponent = new Participant(OpponentId, s_OpponentName);
                s_Room.connected = true;
                Engine.Print("online play: " + s_OpponentName + " joined");
                s_Room.listener.OnRoomSetupProgress(100f);
                s_Room.listener.OnRoomConnected(true);
            }

            public static void Send(string message)
            {
                if (s_Room == null || !s_Room.connected || s_Room.opponent == null)
                {
                    Engine.Print("online play: the opponent is in no room with you");
                    return;
                }
                // The message reaches the listener at once, inside this call, whereas a networked
                // service hands over a message from another device later, through its own
                // callback.
                s_Room.listener.OnMessageReceived(s_Room.opponent, Encoding.UTF8.GetBytes(message));
            }

            // Leaves the room; before the game starts this declines it. Without a room it takes back
            // the opponent's invitations.
            public static void Leave()
            {
                Room room = s_Room;
                if (room == null)
                {
                    if (s_Inbox.RemoveAll(i => i.Inviter.Id == OpponentId) > 0)
                    {
                        Engine.Print("online play: " + s_OpponentName + " took back the invitation");
                    }
                    return;
                }
                if (!room.connected)
                {
                    s_Room = null;
                    Engine.Print("online play: " + s_OpponentName + " declined");
                    room.listener.OnRoomConnected(false);
                    return;
                }
                Participant opponent = room.opponent;
                if (opponent == null)
                {
                    return;
                }
                room.opponent = null;
                Engine.Print("online play: " + opponent.DisplayName + " left the room");
                room.listener.OnParticipantLeft(opponent);
            }
        }
    }
}
