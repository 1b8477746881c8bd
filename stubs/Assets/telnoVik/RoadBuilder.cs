// Stands in for the road-building kit's builder: at Start it builds every road network node of the
// scene through its union and prints what was laid out.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace telnoVik
{
    public interface IRoadBuildData
    {
    }

    public class RoadBuilder : MonoBehaviour, IRoadBuildData
    {
        void Start()
        {
            IntersectionManager.Instance = new IntersectionManager();
            StreetManager.Instance = new StreetManager();
            List<IRoadUnion> unions = new List<IRoadUnion>();
            foreach (RoadNetworkNode node in FindObjectsOfType<RoadNetworkNode>())
            {
                if (node.Details.Union == RoadNetworkNode.UNION_TYPE.NONE)
                {
                    continue;
                }
                IRoadUnion union = RoadUnionHelper.Creator(node);
                if (union == null)
                {
                    Engine.Print("road node " + node.name + ": no union for type " + node.Details.Union + ", skipped");
                    continue;
                }
                Engine.Print("road node " + node.name + ": " + union.GetType().Name);
                int sections = IntersectionManager.Instance.LinkedIntersections.Count;
                int ends = StreetManager.Instance.StreetEnds.Count;
                union.CreateLayout(this);
                List<RoadCrossSection[]> linked = IntersectionManager.Instance.LinkedIntersections;
                for (int i = sections; i < linked.Count; i++)
                {
                    for (int j = 0; j < linked[i].Length; j++)
                    {
                        Engine.Print(string.Format(CultureInfo.InvariantCulture, "road node {0}: cross section {1} at {2} angle {3:F2}",
                            node.name, j + 1, linked[i][j].Position, linked[i][j].Angle));
                    }
                }
                List<StreetManager.StreetEnd> streetEnds = StreetManager.Instance.StreetEnds;
                for (int i = ends; i < streetEnds.Count; i++)
                {
                    Engine.Print("road node " + node.name + ": street end " + streetEnds[i].NodeName + " -> " + streetEnds[i].RoadName);
                }
                unions.Add(union);
            }
            foreach (IRoadUnion union in unions)
            {
                union.CreateStreetLayout(this);
            }
            foreach (IRoadUnion union in unions)
            {
                union.CreateMesh(this);
            }
        }
    }
}
