// The highway map and its levels, and the free-drive objects of the "empty" levels.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    // The highway is a closed loop, a rectangle with a waypoint every 20 m that turns left; the start is
    // waypoint 5 at the origin, heading +z. The traffic lanes lie beside the player's path, to its left:
    // two the same way, the last one the other way. One car more than the traffic controller puts on the lanes.
    const int HighwayTrafficCars = 16;
    static readonly float[] HighwayLanes = { 0f, -4f, -12f };

    static void HighwayMap()
    {
        List<Vector3> points = HighwayLoop();
        GameObject controller = Ui.Obj("HighwayGameController");
        HighwayGameController game = controller.AddComponent<HighwayGameController>();
        HighwayTrafficController traffic = controller.AddComponent<HighwayTrafficController>();

        game.path = Ui.Obj("Path").transform;
        traffic.paths = new Transform[HighwayLanes.Length];
        for (int lane = 0; lane < HighwayLanes.Length; lane++)
        {
            traffic.paths[lane] = Ui.Add<PathController>("Lane" + lane).transform;
            traffic.paths[lane].GetComponent<PathController>().isInverted = lane == 2;
        }
        for (int i = 0; i < points.Count; i++)
        {
            Ui.Obj("WP" + i, game.path).transform.position = points[i];
            Vector3 right = Vector3.Cross(Vector3.up, HighwayForward(points, i));
            for (int lane = 0; lane < HighwayLanes.Length; lane++)
            {
                Ui.Add<WaypointInfo>("WP" + i, traffic.paths[lane]).transform.position = points[i] + right * HighwayLanes[lane];
            }
            if (i % 10 == 9)
            {
                HighwayTrigger("Checkpoint" + i, points[i], new Vector3(30, 6, 30)).tag = HighwayCheckpointDetector.TAG_CHECKPOINT;
            }
        }

        game.wrongDirectionBlock = HighwayMarker(HighwayGameMarker.Type.WRONG_DIRECTION, new Vector3(0, -100, 0), new Vector3(50, 6, 50));
        HighwayMarker(HighwayGameMarker.Type.GAME_START, new Vector3(0, 0, 10), new Vector3(30, 6, 2));
        // the way to another route, on the right of the start
        HighwayMarker(HighwayGameMarker.Type.GAME_OVER, new Vector3(10, 0, 10), new Vector3(4, 6, 40));

        traffic.vehiclesHolder = Ui.Obj("Traffic").transform;
        for (int i = 0; i < HighwayTrafficCars; i++)
        {
            HighwayCar(traffic.vehiclesHolder, i);
        }
    }

    static List<Vector3> HighwayLoop()
    {
        Vector3[] corners = { new Vector3(0, 0, -100), new Vector3(0, 0, 500), new Vector3(-200, 0, 500), new Vector3(-200, 0, -100) };
        List<Vector3> points = new List<Vector3>();
        for (int c = 0; c < corners.Length; c++)
        {
            Vector3 to = corners[(c + 1) % corners.Length];
            for (float d = 0; d < Vector3.Distance(corners[c], to); d += 20)
            {
                points.Add(Vector3.MoveTowards(corners[c], to, d));
            }
        }
        return points;
    }

    static Vector3 HighwayForward(List<Vector3> points, int i)
    {
        return (points[(i + 1) % points.Count] - points[(i + points.Count - 1) % points.Count]).normalized;
    }

    static GameObject HighwayTrigger(string name, Vector3 position, Vector3 size)
    {
        BoxCollider box = Ui.Add<BoxCollider>(name);
        box.isTrigger = true;
        box.size = size;
        box.transform.position = position;
        return box.gameObject;
    }

    static GameObject HighwayMarker(HighwayGameMarker.Type type, Vector3 position, Vector3 size)
    {
        GameObject marker = HighwayTrigger(type.ToString(), position, size);
        marker.AddComponent<HighwayGameMarker>().type = type;
        return marker;
    }

    // A traffic car parked off the road until the traffic controller puts it on a lane.
    static void HighwayCar(Transform holder, int i)
    {
        GameObject car = Ui.Obj("TrafficCar" + i, holder);
        car.layer = TrafficLayer;
        car.transform.position = new Vector3(100 + 10 * i, 0, -400);
        BoxCollider box = car.AddComponent<BoxCollider>();
        box.center = Vector3.up;
        box.size = new Vector3(2, 1.5f, 4);
        car.AddComponent<Rigidbody>().isKinematic = true;
        car.AddComponent<PathFollower>().rotationSpeed = 5f;
        car.AddComponent<TrafficVehicleController>().enabled = false;
        car.AddComponent<HighwayTrafficVehicleInfo>();
        BoxCollider radar = Ui.Add<BoxCollider>("Radar", car.transform);
        radar.isTrigger = true;
        radar.center = new Vector3(0, 0, 7);
        radar.size = new Vector3(2, 1.5f, 10);
        radar.gameObject.AddComponent<Radar>();
    }

    static void HighwayLevel(int level)
    {
        Ui.Obj("Start");
        FinishCollider finish = Ui.Add<FinishCollider>("Finish");
        finish.transform.position = new Vector3(0, 0, 400);
        finish.GetComponent<BoxCollider>().isTrigger = true;
        finish.GetComponent<BoxCollider>().size = new Vector3(6, 4, 8);
    }

    // Free drive: a fuel station on the road ahead of the start and its marker on the minimap.
    static void FreeDriveLevel(int map)
    {
        Ui.Obj("Start");
        GameObject station = HighwayTrigger("FuelStation", new Vector3(0, 0, 30), new Vector3(12, 4, 10));
        station.AddComponent<FuelStationController>();
        Ui.Add<POI>("FuelStationPOI").target = station.transform;
    }
}
