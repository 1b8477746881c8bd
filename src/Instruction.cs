/*
 * Marks a gate collider with the turn the player must take.
 */
using UnityEngine;

public class Instruction : MonoBehaviour {

	public Intersection.Gate 	gate;
	public Intersection.Direction direction;
	
	private Intersection 		intersection;

}
