/*
 * Picks the junction builder that matches a road network node's union type, and offers a static
 * helper that shifts negative radian angles up by whole turns.
 */
using UnityEngine;

namespace telnoVik
{
    public class RoadUnionHelper
    {
        public RoadUnionHelper()
        {
        }

		public static IRoadUnion Creator(RoadNetworkNode roadNetWorkNode)
		{
			IRoadUnion roadUnion = null;
			// Any union type without a case leaves the result null, which is returned to the
			// caller.
			switch (roadNetWorkNode.Details.Union)
			{
			case RoadNetworkNode.UNION_TYPE.CORNER :
				roadUnion = new RoadUnionCorner(roadNetWorkNode);
				break;
			case RoadNetworkNode.UNION_TYPE.END :
				roadUnion = new RoadUnionEnd(roadNetWorkNode);
				break;
			case RoadNetworkNode.UNION_TYPE.JUNCTION :
				roadUnion = new RoadUnionJunction(roadNetWorkNode);
				break;
			case RoadNetworkNode.UNION_TYPE.CROSSROADS :
				roadUnion = new RoadUnionCross(roadNetWorkNode);
				break;
			}
			return roadUnion;
		}

        public static float AngleClamp(float an)
        {
            // Adds 2π at most twice, so -1 becomes about 5.28, while inputs of zero or more come
            // back unchanged.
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
