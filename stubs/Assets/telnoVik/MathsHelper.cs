// Stands in for the road-building kit's maths helpers.
using UnityEngine;

namespace telnoVikHelpers
{
    public static class MathsHelper
    {
        // Radians of the ground direction (x, z), counter-clockwise from +x, in (-π, π].
        public static float GetAngleFrom(float x, float z)
        {
            return Mathf.Atan2(z, x);
        }
    }
}
