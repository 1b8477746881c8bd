// The city and country maps and their career levels: one builder for every level, the instruction varied by level.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Picked by level modulo 3: level 0 goes forward, 1 right, 2 left, and level 3 starts over
    /// with forward.
    /// </summary>
    static readonly Intersection.Direction[] Instructions = { Intersection.Direction.FORWARD, Intersection.Direction.RIGHT, Intersection.Direction.LEFT };

    static void CityMap(int map)
    {
        // The map only gets the four semaphore materials; the map number is not used.
        SemaphoreMaterialsHolder materials = Ui.Add<SemaphoreMaterialsHolder>("SemaphoreMaterials");
        materials.green = new Material("green");
        materials.yellow = new Material("yellow");
        materials.red = new Material("red");
        materials.black = new Material("black");
    }

    // The player starts south of a crossing at (0, 50) heading north in the right lane (x = 2); the finish lies
    // where the level's instruction points. A traffic car goes round the block north-east of the crossing,
    // entering it from the east and turning right to the north road, where a pedestrian crosses.
    static void CityLevel(int map, int level)
    {
        Ui.Obj("Start").transform.position = new Vector3(2, 0, 0);

        Intersection.Direction direction = Instructions[level % Instructions.Length];
        // A 16 by 16 m trigger centred at (0, 0, 50), so it covers x from -8 to 8 and z from 42 to
        // 58.
        GameObject crossing = Trigger<Intersection>("Intersection", null, new Vector3(0, 0, 50), new Vector3(16, 4, 16)).gameObject;
        crossing.tag = IntersectionDetector.TAG_INTERSECTION_GATE;
        crossing.AddComponent<SemaphoreController>();
        crossing.AddComponent<Instruction>().direction = direction;
        // Four gates, each with a Semaphore carrying five bulb renderers found by their names.
        for (int i = 0; i < 4; i++)
        {
            Transform light = Ui.Add<Semaphore>("Semaphore", Ui.Obj("Gate" + i, crossing.transform).transform).transform;
            foreach (string bulb in new[] { "greenBulbOn", "greenBulbOff", "redBulbOn", "redBulbOff", "yellowBulb" })
            {
                Ui.Add<MeshRenderer>(bulb, light);
            }
        }
        // A thin trigger, 8 m across and 1 m deep, on the north road at z = 64, just beyond the
        // crossing.
        Trigger<SpeedLimit>("SpeedLimit", null, new Vector3(2, 0, 64), new Vector3(8, 4, 1)).speedLimit = 50;

        // The finish is at (2, 0, 75) for forward, (35, 0, 47) for right and (-35, 0, 47) for
        // left; level 1, for example, gets RIGHT and x = 35.
        Vector3 finish = direction == Intersection.Direction.FORWARD ? new Vector3(2, 0, 75) : new Vector3(direction == Intersection.Direction.RIGHT ? 35 : -35, 0, 47);
        Trigger<FinishCollider>("Finish", null, finish, new Vector3(10, 4, 10));
        Transform markers = Ui.Add<DirectionMarkersAnimator>("DirectionMarkers").transform;
        for (int i = 0; i < 3; i++)
        {
            Ui.Add<SpriteRenderer>("Marker" + i, markers);
        }

        GameObject obstacle = Ui.Obj("Obstacle");
        obstacle.tag = "obstacle";
        obstacle.transform.position = new Vector3(48, 1, 46);
        obstacle.AddComponent<BoxCollider>().size = new Vector3(2, 2, 8);

        // A 1 by 2 by 1 m trigger whose centre is raised by one unit, so the box spans heights 0
        // to 2.
        PathFollower walker = Trigger<PathFollower>("Pedestrian", null, Vector3.zero, new Vector3(1, 2, 1));
        walker.tag = "pedestrian";
        walker.GetComponent<BoxCollider>().center = Vector3.up;
        walker.type = PathFollower.Type.LINEAR;
        // The pedestrian walks the 10 m line at z = 100, from x = -2 to x = 8, across the player's
        // lane at x = 2.
        walker.path = Path("PedestrianPath", new Vector3(-2, 0, 100), new Vector3(8, 0, 100));
        walker.autoStart = true;
        walker.speed = 0.2f;

        // The loop's edges are 56, 58, 56 and 58 m long, and each gets a point every 10 m starting
        // at its corner, six per edge, for 24 points in all.
        Vector3[] corners = { new Vector3(2, 0, 54), new Vector3(2, 0, 110), new Vector3(60, 0, 110), new Vector3(60, 0, 54) };
        List<Vector3> round = new List<Vector3>();
        for (int c = 0; c < corners.Length; c++)
        {
            Vector3 from = corners[c], to = corners[(c + 1) % corners.Length];
            for (float d = 0; d < Vector3.Distance(from, to); d += 10)
            {
                round.Add(Vector3.MoveTowards(from, to, d));
            }
        }
        PathController path = Path("TrafficPath", round.ToArray());
        foreach (WaypointInfo node in path.GetComponentsInChildren<WaypointInfo>())
        {
            // Only the four nodes that lie exactly on a corner are marked as right turns; the
            // positions are whole numbers, so exact equality holds.
            node.rightTurn = System.Array.IndexOf(corners, node.transform.position) >= 0;
        }
        // (40, 0, 54) is the third point of the last edge, index 20 (60, 50, 40 at indices 18 to
        // 20), so the car starts heading west toward (2, 54).
        TrafficCar(path, round.IndexOf(new Vector3(40, 0, 54)));
        // A slowdown zone on the east edge of the loop at x = 60, from z = 75 to z = 85, which
        // brings passing traffic down to 10.
        TrafficSlowDown slowDown = Trigger<TrafficSlowDown>("SlowDown", null, new Vector3(60, 0, 80), new Vector3(8, 4, 10));
        slowDown.tag = TrafficVehicleController.TAG_SLOWDOWN;
        slowDown.speed = 10;

        SWS.splineMove spline = Ui.Add<SWS.splineMove>("SplineCar");
        spline.speed = 10;
        spline.gameObject.AddComponent<TestTrafficVehicle>();
    }

    /// <summary>
    /// The collider is added only if the component did not bring one, so a component with its own
    /// BoxCollider is not given a second; the position is local, which is world position when the
    /// parent is null.
    /// </summary>
    static T Trigger<T>(string name, Transform parent, Vector3 position, Vector3 size) where T : Component
    {
        T c = Ui.Add<T>(name, parent);
        c.transform.localPosition = position;
        BoxCollider box = c.GetComponent<BoxCollider>() ?? c.gameObject.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = size;
        return c;
    }

    /// <summary>
    /// Waypoints are all named "Waypoint" and are added in the given order, which is the order of
    /// the path.
    /// </summary>
    static PathController Path(string name, params Vector3[] points)
    {
        PathController path = Ui.Add<PathController>(name);
        foreach (Vector3 p in points)
        {
            Ui.Add<WaypointInfo>("Waypoint", path.transform).transform.position = p;
        }
        return path;
    }

    static void TrafficCar(PathController path, int startPoint)
    {
        GameObject car = Ui.Obj("TrafficCar");
        // Layer 8 puts this car in the overtake checker's mask on the player's car.
        car.layer = TrafficLayer;
        BoxCollider box = car.AddComponent<BoxCollider>();
        box.center = Vector3.up;
        box.size = new Vector3(2, 1.5f, 4);
        car.AddComponent<Rigidbody>().isKinematic = true;
        PathFollower follower = car.AddComponent<PathFollower>();
        follower.path = path;
        follower.startPoint = startPoint;
        follower.autoStart = true;
        follower.speed = 10;
        follower.rotationSpeed = 5;
        car.AddComponent<TrafficVehicleController>();
        car.AddComponent<BlinkerController>();
        foreach (string blinker in new[] { "BlinkerLeftB", "BlinkerLeftF", "BlinkerRightB", "BlinkerRightF" })
        {
            Ui.Add<MeshRenderer>(blinker, car.transform);
        }
        // The radar's centre is 5 m ahead and 1 m up, and its 6 m length covers 2 to 8 m in front
        // of the car's origin.
        Trigger<Radar>("Radar", car.transform, new Vector3(0, 1, 5), new Vector3(2, 1.5f, 6));
    }
}
