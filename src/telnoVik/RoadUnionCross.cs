using UnityEngine;
using System.Collections.Generic;
using telnoVikHelpers;
#if UNITY_EDITOR
using UnityEditor;

#endif

namespace telnoVik
{
    public class RoadUnionCross : IRoadUnion
    {
        RoadNetworkNode _roadNetworkNode;
        int _connectionSet = -1;
        List<string> _streetNames = new List<string>();
        MeshSectionDetails _meshSection = new MeshSectionDetails();

        public RoadUnionCross(RoadNetworkNode node)
        {
            _roadNetworkNode = node;
        }

        public int ConnectionSetIndex
        {
            get { return _connectionSet; }
        }

        public void CreateLayout(RoadBuilder roadBuilderObject)
        {
            if (_roadNetworkNode.Details.Roads[0] == null)
                return;

            if (_roadNetworkNode.Details.Roads[1] == null)
                return;

            if (_roadNetworkNode.Details.Roads[2] == null)
                return;

            if (_roadNetworkNode.Details.Roads[3] == null)
                return;

            CreateCrossRoads(roadBuilderObject, (int)(_roadNetworkNode.Details.Sections));
        }

        public void CreateStreetLayout(RoadBuilder roadBuilderObject)
        {
            RoadNetworkNodeHelper.CreateAllStreets(_roadNetworkNode);
        }

        public void CreateMesh(IRoadBuildData roadBuilderObject)
        {
            _meshSection.CreateMesh(roadBuilderObject);
            RoadNetworkNodeHelper.MeshStreets(roadBuilderObject, _streetNames);
        }

        public void AddStreetList(string streetFullName)
        {
            _streetNames.Add(streetFullName);
        }


        float GetAngleOfRoad(int index)
        {
            GameObject p1 = _roadNetworkNode.gameObject;
            GameObject p2 = _roadNetworkNode.Details.Roads[index].gameObject;

            Vector3 p1Pos = p1.transform.position;
            Vector3 p2Pos = p2.transform.position;

            Vector3 dir = (p1Pos - p2Pos);
            return MathsHelper.GetAngleFrom(dir.x, dir.z);
        }

        void CreateCrossRoads(RoadBuilder roadObject, int sections)
        {
            const float offsetMult = 2.5f;

            Vector3 position = _roadNetworkNode.gameObject.transform.position;
            _roadNetworkNode.OrderRoads();

            IMaterialFrequency materialFrequency = _roadNetworkNode.GetComponent<OverridableMaterialFrequency>();
            if (materialFrequency == null)
            {
                materialFrequency = RoadConstructorHelper.MaterialFrequencySet;
            }
            RoadNetworkNode road1 = _roadNetworkNode.Details.Roads[0];
            RoadNetworkNode road2 = _roadNetworkNode.Details.Roads[1];
            RoadNetworkNode road3 = _roadNetworkNode.Details.Roads[2];
            RoadNetworkNode road4 = _roadNetworkNode.Details.Roads[3];

            float angle1 = AngleClamp(GetAngleOfRoad(0) + (Mathf.PI / 2.0f));
            float angle2 = AngleClamp(GetAngleOfRoad(1) + (Mathf.PI / 2.0f));
            float angle3 = AngleClamp(GetAngleOfRoad(2) + (Mathf.PI / 2.0f));
            float angle4 = AngleClamp(GetAngleOfRoad(3) + (Mathf.PI / 2.0f));

            Vector3 newPos1 = road1.GetOffSetDownRoad(position, RoadConstructorHelper.CrossSectionDetails.RoadWidthValue * offsetMult);
            Vector3 newPos2 = road2.GetOffSetDownRoad(position, RoadConstructorHelper.CrossSectionDetails.RoadWidthValue * offsetMult);
            Vector3 newPos3 = road3.GetOffSetDownRoad(position, RoadConstructorHelper.CrossSectionDetails.RoadWidthValue * offsetMult);
            Vector3 newPos4 = road4.GetOffSetDownRoad(position, RoadConstructorHelper.CrossSectionDetails.RoadWidthValue * offsetMult);



            RoadCrossSection roadCrossSection1 = new RoadCrossSection(newPos1, angle1 - (Mathf.PI / 2.0f),
                                                                      RoadConstructorHelper.CrossSection(road1),
                                                                      RoadConstructorHelper.Materials(road1));
            RoadCrossSection roadCrossSection2 = new RoadCrossSection(newPos2, angle2 - (Mathf.PI / 2.0f),
                                                                      RoadConstructorHelper.CrossSection(road2),
                                                                      RoadConstructorHelper.Materials(road2));
            RoadCrossSection roadCrossSection3 = new RoadCrossSection(newPos3, angle3 - (Mathf.PI / 2.0f),
                                                                      RoadConstructorHelper.CrossSection(road3),
                                                                      RoadConstructorHelper.Materials(road3));
            RoadCrossSection roadCrossSection4 = new RoadCrossSection(newPos4, angle4 - (Mathf.PI / 2.0f),
                                                                      RoadConstructorHelper.CrossSection(road4),
                                                                      RoadConstructorHelper.Materials(road4));

            _meshSection.AddCrossRoad(IntersectionManager.Instance.AddLinkedIntersecions(roadCrossSection1, roadCrossSection2, roadCrossSection3, roadCrossSection4), _roadNetworkNode,
                                      RoadConstructorHelper.GetMainMaterial(materialFrequency));
            StreetManager.Instance.AddStreetEnd(_roadNetworkNode.name, _roadNetworkNode.Details.Roads[0].name, RoadConstructorHelper.CrossSection(_roadNetworkNode.Details.Roads[0]), RoadConstructorHelper.Materials(road1), roadCrossSection1);
            StreetManager.Instance.AddStreetEnd(_roadNetworkNode.name, _roadNetworkNode.Details.Roads[1].name, RoadConstructorHelper.CrossSection(_roadNetworkNode.Details.Roads[1]), RoadConstructorHelper.Materials(road2), roadCrossSection2);
            StreetManager.Instance.AddStreetEnd(_roadNetworkNode.name, _roadNetworkNode.Details.Roads[2].name, RoadConstructorHelper.CrossSection(_roadNetworkNode.Details.Roads[2]), RoadConstructorHelper.Materials(road3), roadCrossSection3);
            StreetManager.Instance.AddStreetEnd(_roadNetworkNode.name, _roadNetworkNode.Details.Roads[3].name, RoadConstructorHelper.CrossSection(_roadNetworkNode.Details.Roads[3]), RoadConstructorHelper.Materials(road4), roadCrossSection4);
        }

        float AngleClamp(float an)
        {
            if (an < 0.0f)
            {
                an += (Mathf.PI * 2.0f);
            }
            if (an < 0.0f)
            {
                an += (Mathf.PI * 2.0f);
            }
            return an;
        }
    }
}
