/*
 * Holds an Inspector-set audio source and pedestrian clip and has no behaviour of its own.
 */
using UnityEngine;

public class SFX : MonoBehaviour {

	public AudioSource audioSource;
	public AudioClip pedestrian;
}
