/*
 * Pairs a gate with a prop object and an instruction marker, both set in the inspector.
 */
using UnityEngine;

public class IntersectionGate : MonoBehaviour
{
    public GameObject prop;
    public InstructionMarker instructionMarker;
}
