/*
 * Declares a component with no fields or methods; only its presence on an object has any effect.
 */
using UnityEngine;

public class InstructionMarker : MonoBehaviour {
}
