// Online play: sign-in, lobby and the game for two, the other player typed with `opponent`.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class OnlineTests
{
    /// <summary>
    /// Used as a `before` action, so multiplayer mode is set before the scene starts.
    /// </summary>
    static void Online()
    {
        MainMenuController.GAME_MODE = MainMenuController.GameMode.MULTIPLAYER;
    }

    static void SignedIn()
    {
        Online();
        // Signs in before the scene starts, so the lobby opens already authenticated.
        MPController.Instance.SignIn();
    }

    // Bob's invitation to the country map accepted in the lobby; the start panel passed.
    static Game Playing()
    {
        Game game = new Game("mp_lobby", SignedIn);
        // Accepts an invitation for map 1; the short wait lets the game scene load before Go
        // passes the start panel.
        game.Run("opponent invite Bob 1", "click Accept", "wait 0.2", "click Go");
        return game;
    }

    // Drives to the shared parking spot (the room's, 50 m ahead) and stops in it.
    static string Park(Game game)
    {
        // 3.5 s of throttle and 1.5 s of braking bring the car to a stop in the spot; returns
        // everything printed, ending with the screen.
        return game.Run("press Throttle", "wait 3.5", "release Throttle", "press Brake", "wait 1.5", "show");
    }

    [Fact]
    public void InvitationLeadsToAGameWonOrLostInTheSharedSpot()
    {
        Game game = new Game("mp_lobby", SignedIn);
        Assert.Contains("text Canvas/Menu/Title: Player", game.Show());
        int breaks = 0;
        // Counts how often the native menu-break callback fires.
        NativeHandler.OnMenuBreak(() => breaks++);
        Assert.Contains("NativeHandler", game.Run("click Share"));
        Assert.Equal(1, breaks);
        Assert.Contains("InvitationPanel/Message: BOB WANTS TO PLAY WITH YOU!", game.Run("opponent invite Bob 1", "show"));
        // Accepting map 1 loads the country game scenes.
        Assert.Contains("scenes: mp_game, country, country_empty", game.Run("click Accept", "wait 0.2", "show"));

        // This CAR message places the opponent at (3, 0, 10), turned 90° about y.
        game.Run("click Go", "opponent send CAR 3 0 10 0 90 0 0 0 0", "wait 0.5");
        Transform opponent = Game.Find<MPOpponentController>().transform;
        Assert.True(Vector3.Distance(new Vector3(3, 0, 10), opponent.position) < 0.1f);
        Assert.Equal(90f, opponent.eulerAngles.y, 1);
        // The opponent indicator follows the opponent's x position.
        Assert.Equal(3f, Game.Find<OpponentIndicator>().transform.position.x, 1);
        // The target indicator points at the finish's second child, the shared spot.
        Assert.Equal(Game.Find<MPFinish>().transform.GetChild(1), Game.Find<TargetIndicator>().target);

        string run = Park(game);
        Assert.Contains("to opponent: CAR 0 1 ", run);
        // Stopping in the spot sends the own score as FINISH, then waits for the other player.
        Assert.Contains("to opponent: FINISH " + Game.Find<ScoreController>().xp, run);
        Assert.Contains("MessagePanel/Text: WAITING FOR OTHER PLAYER", run);
        // Once the opponent's score of 100 arrives, the two are compared; here the own score is
        // lower, so the result is LOSER.
        Assert.Contains("LOSER\nMY SCORE: " + Game.Find<ScoreController>().xp + "\nOPPONENT SCORE: 100", game.Run("opponent send FINISH 100", "show"));
        string quit = game.Run("click MessagePanel/Quit", "wait 0.5", "show");
        // Quitting from the message panel leaves the room and returns to the main scene.
        Assert.Contains("online play: left the room", quit);
        Assert.Contains("scenes: main", quit);
    }

    [Fact]
    public void OwnCarStateSentComesBackAsTheOpponentsCar()
    {
        Game game = Playing();
        // Takes the last CAR state the game sent during the short drive.
        string sent = game.Run("press Throttle", "wait 1", "release Throttle", "press Brake", "wait 1").Split('\n').Last(l => l.StartsWith("to opponent: CAR"));
        // Sending the same text back as the opponent's message places the opponent's car where the
        // player's was.
        game.Run("opponent send " + sent.Substring("to opponent: ".Length).Trim(), "wait 0.2");
        Vector3 car = Game.Find<PlayerController>().transform.position;
        Vector3 opponent = Game.Find<MPOpponentController>().transform.position;
        // The car has moved forward, and the opponent sits at its x and z with y 0, within 0.1.
        Assert.True(car.z > 1f && Vector3.Distance(new Vector3(car.x, 0, car.z), opponent) < 0.1f);
        // A message of unknown type is reported, not applied.
        Assert.Contains("unknown message: HELLO", game.Run("opponent send HELLO"));
    }

    [Fact]
    public void EachEndOfTheGameIsTold()
    {
        Game game = Playing();
        Assert.Contains("MessagePanel/Text: OPPONENT HAS FINISHED THE GAME", game.Run("key C", "show"));
        Game.Find<ScoreController>().xp = 1000;
        string won = Park(game);
        // With the own score set to 1000, parking against the opponent's 100 gives WINNER.
        Assert.Contains("WINNER\nMY SCORE: " + Game.Find<ScoreController>().xp + "\nOPPONENT SCORE: 100", won);

        game = Playing();
        Assert.Contains("OPPONENT JUST KILLED SOMEONE\nWINNER", game.Run("key F", "show"));
        // The game is won, and the player's car no longer takes control input.
        Assert.False(Game.Find<RCC_CarControllerV3>().canControl);

        game = Playing();
        string left = game.Run("opponent leave", "show");
        Assert.Contains("online play: Bob left the room", left);
        Assert.Contains("MessagePanel/Text: OPPONENT HAS LEFT THE GAME", left);

        game = Playing();
        // Six seconds of throttle hit someone, which fails the level and sends FAILED.
        string hit = game.Run("press Throttle", "wait 6", "show");
        Assert.Contains("to opponent: FAILED", hit);
        Assert.Contains("LevelFailedPanel/Details: YOU'VE JUST KILLED SOMEONE!", hit);
    }

    [Fact]
    public void ListenersAreHandedOnFromSignInToLobbyToGame()
    {
        // Closing the sign-in panel returns to the main scene.
        Assert.Contains("scenes: main", new Game("vehicle_select", Online).Run("click SignInPanel/Close", "wait 0.2", "show"));

        Game game = new Game("vehicle_select", Online);
        Assert.Contains("button Canvas/SignInPanel/SignIn", game.Show());
        // While signing in, the sign-in controller receives lobby events.
        Assert.IsType<MPSignInController>(MPController.Instance.lobbyListener);
        string signIn = game.Run("click SignInPanel/SignIn", "show");
        Assert.Contains("online play: signed in as Player", signIn);
        Assert.DoesNotContain("button Canvas/SignInPanel", signIn);

        game.Run("opponent invite Bob 1");
        // An invitation arriving on the vehicle screen is accepted at once and sets the flag.
        Assert.True(MainMenuController.INVITATION_ACCEPTED);
        string lobby = game.Run("click Next", "click SettingsPanel/Close", "wait 0.2", "show");
        Assert.Contains("online play: accepted the invitation of Bob", lobby);
        Assert.Contains("scenes: mp_game, country, country_empty", lobby);
        // In the game, the game controller receives the updates, and quitting through the pause
        // menu clears them.
        Assert.IsType<MPGameController>(MPController.Instance.updateListener);

        game.Run("click Pause", "click PausePanel/Buttons/Quit", "wait 0.2");
        Assert.Null(MPController.Instance.updateListener);
        game = new Game("mp_lobby", SignedIn);
        Assert.IsType<MPLobbyController>(MPController.Instance.lobbyListener);
        // Signing out clears the lobby listener and the signed-in state.
        Assert.Contains("online play: signed out", game.Run("click SignOut", "wait 0.2"));
        Assert.Null(MPController.Instance.lobbyListener);
        Assert.False(MPController.Instance.IsAuthenticated());
    }

    [Fact]
    public void LobbyTellsACancelledGameByState()
    {
        Game game = new Game("mp_lobby", SignedIn);
        // Invite sends an invitation for map 0.
        Assert.Contains("online play: invitation sent (map 0)", game.Run("click Invite"));
        // The opponent leaving while the player waits cancels the game.
        Assert.Contains("StatusPanel/Message: GAME CANCELED", game.Run("opponent leave", "show"));
        Assert.DoesNotContain("button Canvas/StatusPanel", game.Run("click StatusPanel/Cancel", "show"));

        string browsing = game.Run("click Invitations", "show");
        Assert.DoesNotContain("button Canvas/StatusPanel", browsing);
        // Browsing the invitations hides the status panel, but its label keeps the last message.
        Assert.Equal("GAME CANCELED", Game.Find<MPLobbyController>().lblMessage.text);

        Assert.Contains("StatusPanel/Message: LOOKING FOR OTHER PLAYER...", game.Run("click QuickMatch", "show"));
        Assert.Contains("StatusPanel/Message: GAME CANCELED", game.Run("opponent leave", "show"));
        // A second quick match that the opponent joins loads the city scenes.
        Assert.Contains("scenes: mp_game, city, empty", game.Run("click QuickMatch", "opponent join Bob", "wait 0.2", "show"));
    }
}
