// Stands in for the road-building kit's per-node material override.
using UnityEngine;

namespace telnoVik
{
    public class OverridableMaterialFrequency : MonoBehaviour, IMaterialFrequency
    {
        public Material mainMaterial;

        public Material MainMaterial { get { return mainMaterial; } }
    }
}
