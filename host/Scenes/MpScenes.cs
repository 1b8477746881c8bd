// The online-play scenes: "mp_lobby" and "mp_game", and the parking spots of the "empty" levels.
public static partial class Scenes
{
    static void LobbyScene()
    {
    }

    static void MpGameScene()
    {
        Game();
    }

    static void OnlinePlayLevel(int map)
    {
    }
}
