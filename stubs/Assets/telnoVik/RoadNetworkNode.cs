// Stands in for the road-building kit's road network node: its roads, section count and union type,
// the ordering of its roads by angle and the offset down a road.
using System.Linq;
using UnityEngine;
using telnoVikHelpers;

namespace telnoVik
{
    public class RoadNetworkNode : MonoBehaviour
    {
        public enum UNION_TYPE { NONE, END, CORNER, JUNCTION, CROSSROADS }

        public class NodeDetails
        {
            public RoadNetworkNode[] Roads = new RoadNetworkNode[4];
            public int Sections = 1;
            public UNION_TYPE Union = UNION_TYPE.NONE;
        }

        public NodeDetails Details = new NodeDetails();

        // Ascending by the angle of the direction from each road to this node; empty slots last.
        public void OrderRoads()
        {
            Vector3 p = transform.position;
            Details.Roads = Details.Roads.OrderBy(r => r == null ? float.MaxValue
                : MathsHelper.GetAngleFrom(p.x - r.transform.position.x, p.z - r.transform.position.z)).ToArray();
        }

        // The point distance from 'from' toward this node.
        public Vector3 GetOffSetDownRoad(Vector3 from, float distance)
        {
            return from + (transform.position - from).normalized * distance;
        }
    }
}
