// Stands in for the road-building kit's cross sections, intersection and street registries, street
// helper and mesh section (the mesh step only prints what it would build).
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace telnoVik
{
    public class RoadCrossSection
    {
        public Vector3 Position { get; }
        public float Angle { get; }

        public RoadCrossSection(Vector3 position, float angle, CrossSectionDetails crossSection, IMaterialFrequency materials)
        {
            Position = position;
            Angle = angle;
        }
    }

    public class IntersectionManager
    {
        public static IntersectionManager Instance = new IntersectionManager();
        public readonly List<RoadCrossSection[]> LinkedIntersections = new List<RoadCrossSection[]>();

        public RoadCrossSection[] AddLinkedIntersecions(RoadCrossSection a, RoadCrossSection b, RoadCrossSection c, RoadCrossSection d)
        {
            RoadCrossSection[] linked = { a, b, c, d };
            LinkedIntersections.Add(linked);
            return linked;
        }
    }

    public class StreetManager
    {
        public class StreetEnd
        {
            public string NodeName;
            public string RoadName;
            public RoadCrossSection Section;
        }

        public static StreetManager Instance = new StreetManager();
        public readonly List<StreetEnd> StreetEnds = new List<StreetEnd>();

        public void AddStreetEnd(string nodeName, string roadName, CrossSectionDetails crossSection, IMaterialFrequency materials, RoadCrossSection section)
        {
            StreetEnds.Add(new StreetEnd { NodeName = nodeName, RoadName = roadName, Section = section });
        }
    }

    public static class RoadNetworkNodeHelper
    {
        public static void CreateAllStreets(RoadNetworkNode node)
        {
        }

        public static void MeshStreets(IRoadBuildData roadBuilderObject, List<string> streetNames)
        {
        }
    }

    public class MeshSectionDetails
    {
        RoadCrossSection[] _crossRoad;
        RoadNetworkNode _node;
        Material _material;

        public void AddCrossRoad(RoadCrossSection[] linked, RoadNetworkNode node, Material material)
        {
            _crossRoad = linked;
            _node = node;
            _material = material;
        }

        public void CreateMesh(IRoadBuildData roadBuilderObject)
        {
            if (_crossRoad == null)
            {
                return;
            }
            Engine.Print(string.Format(CultureInfo.InvariantCulture, "road mesh {0}: crossroads of {1} cross sections, material {2}",
                _node.name, _crossRoad.Length, _material != null ? _material.name : "none"));
        }
    }
}
