// Stands in for the road-building kit's material sets and constructor helper (road width, cross
// section and materials of a road).
using UnityEngine;

namespace telnoVik
{
    public interface IMaterialFrequency
    {
        Material MainMaterial { get; }
    }

    public class CrossSectionDetails
    {
        public float RoadWidthValue = 4f;
    }

    public static class RoadConstructorHelper
    {
        class DefaultMaterialFrequency : IMaterialFrequency
        {
            public Material MainMaterial { get; } = new Material("road");
        }

        public static IMaterialFrequency MaterialFrequencySet = new DefaultMaterialFrequency();
        public static CrossSectionDetails CrossSectionDetails = new CrossSectionDetails();

        public static CrossSectionDetails CrossSection(RoadNetworkNode node)
        {
            return CrossSectionDetails;
        }

        public static IMaterialFrequency Materials(RoadNetworkNode node)
        {
            OverridableMaterialFrequency own = node.GetComponent<OverridableMaterialFrequency>();
            if (own != null)
            {
                return own;
            }
            return MaterialFrequencySet;
        }

        public static Material GetMainMaterial(IMaterialFrequency materialFrequency)
        {
            return materialFrequency.MainMaterial;
        }
    }
}
