/*
 * Keeps the four bulb materials in one scene object that each Semaphore finds in Awake.
 */
using UnityEngine;

public class SemaphoreMaterialsHolder : MonoBehaviour {
    public Material green;
    public Material yellow;
    public Material red;
    public Material black;
}
