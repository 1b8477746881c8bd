/*
 * Drives career highway runs on map 2 through the host. The Highway helper seeds the random
 * generator before the scene starts, so traffic repeats between runs. Each test then sends clicks,
 * tilts, pedal presses and waits, and checks the printed screen together with fields of the
 * highway, traffic, overtake and score controllers. The tests cover the start and checkpoint
 * scoring, wrong-way and off-route failures, overtaking with and without the blinker, waypoint
 * wrap-around, and where traffic is spawned and parked.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class HighwayTests
{
    static Game Highway(int seed)
    {
        return new Game("game", () =>
        {
            MainMenuController.GAME_MODE = MainMenuController.GameMode.CAREER;
            MapSelector.SELECTED_MAP = 2;
            // Seeding here, inside `before`, means the scene's first random draws already use it;
            // the seed picked per test decides which traffic the player meets.
            UnityEngine.Random.InitState(seed);
        });
    }

    [Fact]
    public void StartMarkerBeginsTheRunCheckpointsScoreAndTheWrongWayFails()
    {
        Game game = Highway(1);
        HighwayGameController highway = Game.Find<HighwayGameController>();
        // Before Go is clicked the run isn't ready, and the minimap camera is still perspective.
        Assert.Contains("scenes: game, highway, highway_L0", game.Run("wait 1", "show"));
        Assert.False(highway.isReady);
        Assert.False(GameObject.Find("MinimapCamera").GetComponent<Camera>().orthographic);

        // Go, seatbelt and five seconds of throttle reach the first checkpoint: 0 + 100 XP.
        string screen = game.Run("click Go", "toggle Seatbelt on", "press AutoTransmission/Throttle", "wait 5", "show");
        Assert.True(highway.isReady);
        Assert.NotNull(Game.Find<HighwayCheckpointDetector>());
        Assert.Contains("text Canvas/SpeedLimitSign/Value: 100", screen);
        Assert.Contains("text Canvas/EventMessage/Text: +100 XP CHECKPOINT!", screen);
        Assert.Contains("text Canvas/XP: XP: 100", screen);
        HighwayTrafficController traffic = Game.Find<HighwayTrafficController>();
        Assert.NotEmpty(traffic.activeVehicles);
        // Every spawned car has a higher unwrapped waypoint than the player, so all traffic is
        // ahead.
        Assert.All(traffic.activeVehicles, v => Assert.True(v.GetCurrentPointNoMod() > highway.currentWPNoMod));
        // The wrong-direction block sits four waypoints behind the player's current waypoint.
        Assert.Equal(highway.path.GetChild(highway.currentWP - 4).position, highway.wrongDirectionBlock.transform.position);

        // Stops the car, turns it round with three seconds of full tilt, then drives back into the
        // block.
        screen = game.Run("release AutoTransmission/Throttle", "press AutoTransmission/Brake", "wait 1", "release AutoTransmission/Brake",
            "tilt 1", "wait 3", "tilt 0", "press AutoTransmission/Throttle", "wait 4", "show");
        Assert.Contains("text Canvas/LevelFailedPanel/Details: WRONG DIRECTION", screen);
        // Going the wrong way takes 100 XP, the same amount the checkpoint gave.
        Assert.Contains("text Canvas/LevelFailedPanel/XP: -100 XP", screen);
    }

    [Fact]
    public void LeavingForAnotherRouteFails()
    {
        Game game = Highway(1);
        // Steering off right after Go leaves the route before any checkpoint, which costs 50 XP.
        string screen = game.Run("wait 1", "click Go", "tilt 1", "press AutoTransmission/Throttle", "wait 3", "show");
        Assert.Contains("text Canvas/LevelFailedPanel/Details: YOU ARE NOT FOLLOWING THE INSTRUCTIONS", screen);
        Assert.Contains("text Canvas/LevelFailedPanel/XP: -50 XP", screen);
    }

    // Held at about 105 km/h behind a car of the player's lane, the player swings out to the left and passes it:
    // with the left blinker on that scores, without it nothing, nor does a later pass without it.
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void OvertakingOnTheLeftScoresWithTheBlinker(bool blinker)
    {
        Game game = Highway(2);
        game.Run("wait 1", "click Go", "toggle Seatbelt on");
        RCC_CarControllerV3 car = Game.Find<RCC_CarControllerV3>();
        OvertakeChecker overtake = Game.Find<OvertakeChecker>();
        // Tracks whether the throttle is held, so press and release commands are sent only when
        // the wanted state changes.
        bool throttle = false;
        // Simple speed hold in 0.1 s steps until done(i) is true; more than 200 steps (20 s) fails
        // the test.
        void Drive(float speed, System.Func<int, bool> done)
        {
            for (int i = 0; !done(i); i++)
            {
                Assert.True(i < 200, "no car ahead");
                // The comparison yields true when the car is below speed; it differs from throttle
                // only when the pedal must change, e.g. 98 km/h with throttle off presses it and
                // 106 km/h with it on releases it.
                if (car.speed < speed != throttle)
                {
                    throttle = !throttle;
                    game.Run((throttle ? "press" : "release") + " AutoTransmission/Throttle");
                }
                game.Run("wait 0.1");
            }
        }
        void Swing(int steer)
        {
            // Turns one way for 0.26 s and the other way for the same time, shifting the car
            // sideways, then centres the steering.
            game.Run("tilt " + steer, "wait 0.26", "tilt " + -steer, "wait 0.26", "tilt 0");
        }
        void Pass()
        {
            // Holds 105 km/h until the checker leaves IDLE, i.e. has taken up a car ahead.
            Drive(105, i => overtake.state != OvertakeChecker.State.IDLE);
            // Cleared together with the release, so a later Drive presses the throttle again.
            throttle = false;
            // "wait 0" does nothing; it only stands in the command list when no blinker is wanted.
            game.Run("release AutoTransmission/Throttle", blinker ? "toggle LeftBlinker on" : "wait 0");
            Swing(-1);
            // Waits up to 3 s for the checker to return to IDLE once the car is passed.
            for (int i = 0; overtake.state != OvertakeChecker.State.IDLE; i++)
            {
                Assert.True(i < 30, "not passed");
                game.Run("wait 0.1");
            }
        }
        Pass();
        string screen = game.Show();
        Assert.DoesNotContain("LevelFailedPanel", screen);
        Assert.Equal(blinker, screen.Contains("text Canvas/EventMessage/Text: +100 XP CORRECT OVERTAKE BLINKER USAGE!"));

        if (blinker)
        {
            // back in the lane, the next car is passed without the blinker: only the checkpoint at 480 m scores
            int xp = Game.Find<ScoreController>().xp;
            // Pass reads this captured variable, so the second pass runs without the blinker.
            blinker = false;
            game.Run("toggle LeftBlinker off");
            // Keeps about one second in the left lane before swinging back right behind the next
            // car.
            Drive(105, i => i == 10);
            Swing(1);
            Pass();
            Assert.DoesNotContain("LevelFailedPanel", game.Show());
            // The only XP added is the checkpoint's, so the pass without the blinker scored
            // nothing.
            Assert.Equal(xp + ScoreController.SCORE_CHECKPOINT, Game.Find<ScoreController>().xp);
        }
    }

    [Theory]
    [InlineData(1, -4, 80, 77)]
    [InlineData(4, -4, 80, 0)]
    [InlineData(78, 3, 80, 1)]
    public void WaypointIndexesWrapAroundTheLoop(int current, int delta, int count, int expected)
    {
        // Wraps current + delta into 0..count-1: 1 - 4 = -3 becomes 77, 4 - 4 = 0 stays 0, and 78
        // + 3 = 81 becomes 1.
        Assert.Equal(expected, HighwayUtils.GetCircularIndex(count, current, delta));
    }

    [Fact]
    public void TrafficIsPutAheadApartOnItsLaneAndParkedOutsideTheWindow()
    {
        Game game = Highway(2);
        game.Run("wait 1", "click Go", "toggle Seatbelt on", "press AutoTransmission/Throttle");
        HighwayGameController highway = Game.Find<HighwayGameController>();
        HighwayTrafficController traffic = Game.Find<HighwayTrafficController>();
        int count = highway.path.childCount, added = 0, parked = 0;
        // 500 steps of 0.02 s make 10 s of driving; each step compares the traffic list before and
        // after.
        for (int frame = 0; frame < 500; frame++)
        {
            // Records each car's waypoint before the step, for the spacing check on new cars.
            Dictionary<PathFollower, int> before = traffic.activeVehicles.ToDictionary(v => v, v => v.GetCurrentPoint());
            int playerBefore = highway.currentWPNoMod;
            game.Run("wait 0.02");
            foreach (PathFollower v in traffic.activeVehicles.Where(v => !before.ContainsKey(v)))
            {
                // A new car's waypoint is one before its start point, wrapped: with 80 points,
                // start 0 gives 79.
                int wp = (v.startPoint + count - 1) % count;
                // New cars appear exactly three waypoints ahead of the player, wrapped round the
                // loop.
                Assert.Equal(HighwayUtils.GetCircularIndex(count, highway.currentWP, 3), wp);
                Assert.Equal(traffic.paths[v.pathIndex].GetComponent<PathController>(), v.path);
                Assert.Equal(PathFollower.nfmod(v.GetCurrentPointNoMod(), count), v.GetCurrentPoint());
                // No car already on the same lane was within two waypoints of the spawn point.
                Assert.DoesNotContain(before, p => p.Key.pathIndex == v.pathIndex && p.Value >= wp - 2 && p.Value <= wp + 2);
                added++;
            }
            foreach (PathFollower v in before.Keys.Where(v => !traffic.activeVehicles.Contains(v)))
            {
                // A removed car was either more than 20 waypoints ahead of the player's position
                // before the step, or more than 2 behind its position after it.
                Assert.True(v.GetCurrentPointNoMod() > playerBefore + 20 || v.GetCurrentPointNoMod() < highway.currentWPNoMod - 2);
                // Removed cars are moved to their parked position and stopped.
                Assert.Equal(v.GetComponent<HighwayTrafficVehicleInfo>().parkedPosition, v.transform.position);
                Assert.False(v.IsMoving());
                parked++;
            }
        }
        // Over the 10 s run, more than three cars must spawn and at least one must be parked.
        Assert.True(added > 3 && parked > 0, added + " added, " + parked + " parked");
    }
}
