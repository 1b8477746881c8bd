// Stands in for the spline mover asset: only the speed that the scripts change is kept; no path movement.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public float speed;

        public void ChangeSpeed(float value)
        {
            speed = value;
        }
    }
}
