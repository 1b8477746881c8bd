// The other player of online play, typed by the host's `opponent` commands.
using System.Linq;
using UnityEngine;
using Service = OnlinePlay.OnlinePlayService.Opponent;

public static class Opponent
{
    public static void Command(string[] words)
    {
        string name = words.Length > 1 ? words[1] : null;
        // The subcommand is words[0] and the player name words[1], which is null for a bare
        // "join"; invite also needs a map number in words[2], and send joins every word after
        // "send" into one message.
        switch (words.Length > 0 ? words[0] : "")
        {
            case "signin":
                Service.SignIn(name);
                break;
            case "invite":
                Service.Invite(name, int.Parse(words[2]));
                break;
            case "join":
                Service.Join(name);
                break;
            case "send":
                Service.Send(string.Join(" ", words.Skip(1)));
                break;
            case "leave":
                Service.Leave();
                break;
            default:
                // A missing or unknown subcommand prints the usage line.
                Engine.Print("opponent: signin NAME | invite NAME MAP | join [NAME] | send MESSAGE | leave");
                break;
        }
    }
}
