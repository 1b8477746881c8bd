// Stands in for the road-building kit's union interface and its corner, end and junction unions
// (constructed by RoadUnionHelper.Creator; their layout and mesh do nothing here).
using System.Collections.Generic;

namespace telnoVik
{
    public interface IRoadUnion
    {
        void CreateLayout(RoadBuilder roadBuilderObject);
        void CreateStreetLayout(RoadBuilder roadBuilderObject);
        void CreateMesh(IRoadBuildData roadBuilderObject);
    }

    public class RoadUnionCorner : IRoadUnion
    {
        public RoadUnionCorner(RoadNetworkNode node) { }
        public void CreateLayout(RoadBuilder roadBuilderObject) { }
        public void CreateStreetLayout(RoadBuilder roadBuilderObject) { }
        public void CreateMesh(IRoadBuildData roadBuilderObject) { }
    }

    public class RoadUnionEnd : IRoadUnion
    {
        public RoadUnionEnd(RoadNetworkNode node) { }
        public void CreateLayout(RoadBuilder roadBuilderObject) { }
        public void CreateStreetLayout(RoadBuilder roadBuilderObject) { }
        public void CreateMesh(IRoadBuildData roadBuilderObject) { }
    }

    public class RoadUnionJunction : IRoadUnion
    {
        public RoadUnionJunction(RoadNetworkNode node) { }
        public void CreateLayout(RoadBuilder roadBuilderObject) { }
        public void CreateStreetLayout(RoadBuilder roadBuilderObject) { }
        public void CreateMesh(IRoadBuildData roadBuilderObject) { }
    }
}
