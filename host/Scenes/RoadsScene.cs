// The "roads" scene: a road network whose builder lays out its unions at start.
using UnityEngine;
using telnoVik;

public static partial class Scenes
{
    static void RoadsScene()
    {
        Ui.Add<RoadBuilder>("RoadBuilder");
        // A crossroads at the origin, with four END nodes 20 units away along +z, +x, -z and -x.
        RoadNetworkNode crossing = RoadNode("Crossing", Vector3.zero, RoadNetworkNode.UNION_TYPE.CROSSROADS);
        Vector3[] ends = { new Vector3(0, 0, 20), new Vector3(20, 0, 0), new Vector3(0, 0, -20), new Vector3(-20, 0, 0) };
        string[] names = { "N", "E", "S", "W" };
        for (int i = 0; i < 4; i++)
        {
            RoadNetworkNode end = RoadNode(names[i], ends[i], RoadNetworkNode.UNION_TYPE.END);
            // Links are set both ways: each end's first road is the crossing, and the crossing's
            // road i is end i.
            end.Details.Roads[0] = crossing;
            crossing.Details.Roads[i] = end;
        }
        RoadNode("Odd", new Vector3(40, 0, 40), (RoadNetworkNode.UNION_TYPE)99);
    }

    static RoadNetworkNode RoadNode(string name, Vector3 position, RoadNetworkNode.UNION_TYPE union)
    {
        // Creates the node object and sets its position and union kind; the caller does any
        // linking.
        RoadNetworkNode node = Ui.Add<RoadNetworkNode>(name);
        node.transform.position = position;
        node.Details.Union = union;
        return node;
    }
}
