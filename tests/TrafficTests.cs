// Traffic of the career levels: the traffic car's round, the traffic lights, the path follower.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TrafficTests
{
    // The car waits at the red light, turns right (blinking) onto the north road, takes its speed sign, waits for
    // the pedestrian, stops behind the player's car put in its way and, once the player has driven
    // off slowly, goes on round the block through the slow-down zone.
    [Fact]
    public void TheTrafficCarGoesRoundTheBlock()
    {
        Game game = CareerTests.Level(0);
        TrafficVehicleController car = Game.Find<TrafficVehicleController>();
        PathFollower follower = car.pathFollower;
        Transform player = Game.Find<PlayerController>().transform;
        MeshRenderer right = car.transform.Find("BlinkerRightF").GetComponent<MeshRenderer>();
        MeshRenderer left = car.transform.Find("BlinkerLeftF").GetComponent<MeshRenderer>();
        List<string> round = new List<string>();
        int blinks = 0;
        for (int i = 0; i < 560; i++)
        {
            if (i == 300)
            {
                player.position = car.transform.position + car.transform.forward * 7 + Vector3.up;
                player.rotation = car.transform.rotation;
            }
            game.Run(i == 330 || i == 350 ? "press Throttle" : i == 335 || i == 365 ? "release Throttle" : "wait 0.1");
            string state = follower.IsMoving() ? "at " + follower.speed.ToString("0.#") : car.semaphoreRed ? "red light" : car.radar.pedestrianDetected ? "pedestrian" : "vehicle";
            if (round.Count == 0 || round[round.Count - 1] != state)
            {
                round.Add(state);
            }
            Assert.False(left.enabled);
            Assert.True(!right.enabled || follower.path.nodes[follower.currentPoint].rightTurn);
            blinks += right.enabled ? 1 : 0;
        }
        Assert.Equal(new[] { "at 10", "red light", "at 10", "at 7.1", "pedestrian", "at 7.1", "at 0", "vehicle", "at 9", "at 2.2", "at 6.4" }, round);
        Assert.True(blinks > 0);

        SWS.splineMove spline = Game.Find<SWS.splineMove>();
        game.Run("key F");
        Assert.Equal(20, spline.speed);
        game.Run("key S", "key S");
        Assert.Equal(0, spline.speed);
    }

    // Opposite lights go together: green for five steps of a second, yellow for two, then red for eight while the
    // other pair has its turn; the gate flags follow, switching when the waiting pair turns yellow.
    [Fact]
    public void TheLightsCycle()
    {
        Game game = CareerTests.Level(0);
        Intersection crossing = Game.Find<Intersection>();
        Semaphore[] lights = crossing.gates.Select(g => g.GetComponentInChildren<Semaphore>()).ToArray();
        List<string> steps = new List<string>();
        game.Run("wait 0.4");
        for (int i = 0; i < 17; i++)
        {
            steps.Add(string.Concat(lights.Select(l => l.greenBulb.material.name == "green" ? "G" : l.yellowBulb.material.name == "yellow" ? "Y" : "R"))
                + string.Concat(crossing.GATE.Select(open => open ? "1" : "0")));
            game.Run("wait 1");
        }
        Assert.Equal(new[] { "GRGR1010", "GRGR1010", "GRGR1010", "GRGR1010", "GRGR1010", "YRYR1010", "YRYR1010", "RYRY0101",
            "RGRG0101", "RGRG0101", "RGRG0101", "RGRG0101", "RGRG0101", "RYRY0101", "RYRY0101", "YRYR1010", "GRGR1010" }, steps);
    }

    // The pedestrian's linear path is walked there and back; the traffic car's curved one goes round, from its
    // last node to its first.
    [Fact]
    public void PathFollowerTurnsBackOnALineAndWrapsRoundALoop()
    {
        Game game = CareerTests.Level(0);
        PathFollower[] followers = { GameObject.Find("Pedestrian").GetComponent<PathFollower>(), Game.Find<TrafficVehicleController>().pathFollower };
        followers[0].speed = 10;
        List<int>[] points = { new List<int>(), new List<int>() };
        for (int i = 0; i < 90; i++)
        {
            game.Run("wait 0.1");
            for (int f = 0; f < 2; f++)
            {
                if (points[f].Count == 0 || points[f].Last() != followers[f].currentPoint)
                {
                    points[f].Add(followers[f].currentPoint);
                }
            }
        }
        Assert.Equal(new[] { 1, 0, 1, 0 }, points[0].Take(4));
        Assert.Equal(new[] { 22, 23, 0, 1 }, points[1].Take(4));
    }
}
