// Career levels driven through the host: level 0 goes straight on at the crossing, level 1 turns right, level 2 left.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds a career level through the host. A test then drives it with step strings, or
/// places the car by hand, and checks the screen text, the saved prefs and the score.
/// </summary>
public class CareerTests
{
    /// <summary>
    /// The action sets career mode, map 0 and the given level index, then runs the caller's extra
    /// setup, and hands it all to a Game for the "game" scene.
    /// </summary>
    public static Game Level(int level, System.Action before = null)
    {
        return new Game("game", () =>
        {
            MainMenuController.GAME_MODE = MainMenuController.GameMode.CAREER;
            MapSelector.SELECTED_MAP = 0;
            LevelSelector.SELECTED_LEVEL_INDEX = level;
            before?.Invoke();
        });
    }

    // Seat belt on, then at 40 km/h up to the crossing, reached on its first green at about 23 km/h.
    static readonly string[] ToCrossing = { "toggle Seatbelt on", "click Go", "press Throttle", "wait 2", "release Throttle", "wait 3.5" };
    /// <summary>
    /// Throttle for 1 s, coast for 2 s, then brake for 1 s; the final "show" makes the run return
    /// the screen text that the asserts search.
    /// </summary>
    static readonly string[] StraightOnAndStop = { "press Throttle", "wait 1", "release Throttle", "wait 2", "press Brake", "wait 1", "show" };

    /// <summary>
    /// Joins step lists in order, so one run can chain the approach, the manoeuvre and any extra
    /// clicks.
    /// </summary>
    static string[] Drive(params string[][] parts)
    {
        return parts.SelectMany(p => p).ToArray();
    }

    [Fact]
    public void ALevelIsPassedThenTheNextFailedByAWrongTurn()
    {
        // Arrow steering is saved before the level builds, so the arrows are present and the
        // manual gearbox is absent.
        Game game = Level(0, () => PrefsHelper.SetInt("prefs_steering", (int)UISteeringOption.Option.ARROWS));
        string screen = game.Show();
        Assert.Contains("scenes: game, city, L0", screen);
        Assert.Contains("text Canvas/StartPanel/Text: GET READY", screen);
        Assert.Contains("text Canvas/SpeedLimitSign/Value: 30", screen);
        Assert.NotNull(GameObject.Find("SteeringArrows"));
        Assert.Null(GameObject.Find("ManualTransmission"));
        Assert.Equal(new Vector3(2, 1, 0), Game.Find<PlayerController>().transform.position);

        // Level 0 wants straight on, so the drive passes it: the limit sign past the crossing
        // reads 50, the level pays 50 XP and 3 stars, and it unlocks level 1.
        screen = game.Run(Drive(ToCrossing, StraightOnAndStop));
        Assert.Contains("text Canvas/SpeedLimitSign/Value: 50", screen);
        Assert.Contains("text Canvas/LevelCompletedPanel/XP: EARNED POINTS: 50", screen);
        Assert.Equal(3, LevelPrefsHelper.GetLevelStars(0, 0));
        Assert.True(LevelPrefsHelper.IsLevelUnlocked(0, 1));
        Assert.Equal(50, GameController.GetXP());

        // Level 1 wants a right turn, so the same straight drive fails it at -250 XP, which takes
        // the saved total from 50 to -200.
        screen = game.Run(Drive(new[] { "click Next" }, ToCrossing, StraightOnAndStop));
        Assert.Contains("scenes: game, city, L1", screen);
        Assert.Contains("text Canvas/LevelFailedPanel/Details: YOU ARE NOT FOLLOWING THE INSTRUCTIONS!", screen);
        Assert.Contains("text Canvas/LevelFailedPanel/XP: -250 XP", screen);
        Assert.Equal(-200, GameController.GetXP());

        // Restart brings back the start panel; pause and resume set timeScale to 0 and 1;
        // RemoveAds leaves for the main scene and its shop after a second.
        Assert.Contains("button Canvas/StartPanel/Buttons/Go", game.Run("click Restart", "show"));
        game.Run("click Go", "click Pause");
        Assert.Equal(0, Time.timeScale);
        game.Run("click Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("scenes: main", game.Run("click Pause", "click RemoveAds", "wait 1", "show"));
        Assert.NotNull(GameObject.Find("ShopPanel"));
    }

    // The car is carried across the crossing: the gates it enters and leaves by give the turn, judged against the
    // level's instruction (level 0 straight on, 1 right, 2 left) and the blinker; a wrong turn fails the level.
    [Fact]
    public void TheTurnComesFromTheEnterAndExitGates()
    {
        // Each case gives the level, the exit point, the blinker to switch on and the expected XP.
        // A negative XP marks a failed level. The car is set south of the crossing at z 41, then
        // at its centre at z 50, then at the exit.
        Vector3 north = new Vector3(2, 1, 61), west = new Vector3(-11, 1, 50), east = new Vector3(13, 1, 50);
        foreach (var (level, exit, blinker, xp) in new[] { (0, north, "", 50), (2, west, "", 0), (1, east, "RightBlinker", 100), (2, east, "", -1) })
        {
            Game game = Level(level);
            Transform car = Game.Find<PlayerController>().transform;
            if (blinker != "")
            {
                // Six samples 0.1 s apart must show the lamp both lit and dark, so the blinker
                // flashes within 0.6 s.
                MeshRenderer lamp = car.Find("Chassis/BlinkerRightB").GetComponent<MeshRenderer>();
                game.Run("toggle " + blinker + " on");
                bool[] lit = Enumerable.Range(0, 6).Select(i => { game.Run("wait 0.1"); return lamp.enabled; }).ToArray();
                Assert.Contains(true, lit);
                Assert.Contains(false, lit);
            }
            foreach (Vector3 p in new[] { new Vector3(2, 1, 41), new Vector3(2, 1, 50), exit })
            {
                car.position = p;
                game.Run("wait 0.1");
            }
            // Only the wrong turn, level 2 leaving east, shows the failure panel; its score is
            // checked against Max(-1, 0) = 0.
            Assert.Equal(xp < 0, GameObject.Find("LevelFailedPanel") != null);
            Assert.Equal(System.Math.Max(xp, 0), Game.Find<ScoreController>().xp);
        }
        Collider crossing = Game.Find<Intersection>().GetComponent<Collider>();
        // The gate points are south, west, north and east of the centre (0, 50); they map to
        // indices 0, 1, 2 and 3.
        Assert.Equal(new[] { 0, 1, 2, 3 }, new[] { new Vector3(0, 1, 30), new Vector3(-20, 1, 50), new Vector3(0, 1, 70), new Vector3(20, 1, 50) }
            .Select(p => IntersectionDetector.CalculateGateIndex(crossing, p)));
    }

    // Standing still in the finish ends the level: three stars less one per violation, the XP earned kept and the
    // next level opened; XP below 0 fails it instead, and the last level of the map ends the driving school.
    [Fact]
    public void StarsAndXpAtTheEnd()
    {
        // level, violations, XP, stars
        foreach (int[] c in new[] { new[] { 0, 0, 120, 3 }, new[] { 0, 1, 50, 2 }, new[] { 0, 4, 0, 0 }, new[] { 0, 1, -50, 0 }, new[] { 19, 0, 10, 3 } })
        {
            // Each case is level, violations, XP and stars, for example 1 violation with 50 XP
            // gives 2 stars. With 4 violations the stars stop at 0. With -50 XP the level fails.
            // Level 19, the last, opens the game-completed panel and not the level-completed one.
            Game game = Level(c[0]);
            ScoreController score = Game.Find<ScoreController>();
            score.violationCount = c[1];
            score.xp = c[2];
            // With the car set on the finish collider, a 0.1 s wait is enough to end the level.
            Game.Find<PlayerController>().transform.position = Game.Find<FinishCollider>().transform.position;
            string screen = game.Run("wait 0.1", "show");
            bool passed = c[2] >= 0;
            Assert.Equal(c[2], GameController.GetXP());
            Assert.Equal(c[3], LevelPrefsHelper.GetLevelStars(0, c[0]));
            // A pass needs both the passed flag and the next level unlocked; for level 19 that is
            // index 20.
            Assert.Equal(passed, LevelPrefsHelper.GetLevelPassed(0, c[0]) && LevelPrefsHelper.IsLevelUnlocked(0, c[0] + 1));
            Assert.Equal(passed && c[0] < 19, screen.Contains("text Canvas/LevelCompletedPanel/Text: LEVEL COMPLETED"));
            Assert.Equal(!passed, screen.Contains("text Canvas/LevelFailedPanel/Details: TOO MANY MISTAKES"));
            Assert.Equal(c[0] == 19, screen.Contains("text Canvas/GameCompletedPanel/Text: DRIVING SCHOOL 3D"));
            if (passed)
            {
                Assert.Equal(c[3], Game.Find<GameController>().completedStars.starsOn.Count(s => s.activeSelf));
            }
        }
    }

    // Without the seat belt over 10 km/h every 2 s from the first second; over the limit plus 10 every 3 s.
    [Fact]
    public void SpeedAndSeatbeltChecks()
    {
        Game game = Level(0);
        // Three seconds of throttle without the belt give 3 violations at 50 XP each, so -150.
        game.Run("click Go", "press Throttle", "wait 3");
        ScoreController score = Game.Find<ScoreController>();
        Assert.Equal(-150, score.xp);
        Assert.Equal(3, score.violationCount);
        Assert.Equal(UIEventMessage.RED, Game.Find<UIEventMessage>().text.color);

        // With the belt on and the car slowed, three more seconds cost nothing.
        game.Run("release Throttle", "toggle Seatbelt on", "press Brake", "wait 0.4", "release Brake", "wait 3");
        Assert.Equal(-150, score.xp);
    }

    // The start panel fades in, event messages and toasts fade out, the markers cycle, stars show.
    [Fact]
    public void PanelsFadeInAndMessagesFadeOut()
    {
        Game game = Level(1);
        Assert.Null(GameObject.Find("Loading"));
        // The start panel begins below half alpha and is fully shown after 1.5 s; by then only the
        // middle direction marker is yellow.
        Assert.True(GameObject.Find("StartPanel").GetComponent<CanvasGroup>().alpha < 0.5f);
        SpriteRenderer[] markers = GameObject.Find("DirectionMarkers").GetComponentsInChildren<SpriteRenderer>();
        game.Run("wait 1.5");
        Assert.Equal(1, GameObject.Find("StartPanel").GetComponent<CanvasGroup>().alpha);
        Assert.Equal(new[] { false, true, false }, markers.Select(m => m.color == DirectionMarkersAnimator.COLOR_YELLOW));

        // Level 1 wants a right turn; with the right blinker on, a full tilt for 1.5 s at the
        // crossing earns the green +50 message.
        game.Run(Drive(ToCrossing, new[] { "toggle RightBlinker on", "tilt 1", "wait 1.5", "tilt 0", "press Throttle", "wait 1", "release Throttle" }));
        Assert.Contains("text Canvas/EventMessage/Text: +50 XP YOU ARE FOLLOWING INSTRUCTIONS!", game.Show());
        Assert.Equal(UIEventMessage.GREEN, Game.Find<UIEventMessage>().text.color);
        game.Run("wait 2", "press Brake", "wait 1");
        Assert.Equal(3, Game.Find<LevelStars>().starsOn.Count(s => s.activeSelf));
        // Six more seconds fade the event message off the screen.
        Assert.DoesNotContain("EventMessage", game.Run("wait 6", "show"));

        // A Game built with no arguments offers Youtube; focusing back shows the watch-the-video
        // message, and 9 s later it is gone.
        game = new Game();
        Assert.Contains("text Canvas/Message/Text: WATCH THE VIDEO TILL THE END!", game.Run("click Youtube", "focus on", "show"));
        Assert.DoesNotContain("Canvas/Message/Text", game.Run("wait 9", "show"));
    }
}
