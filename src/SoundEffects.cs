/*
 * Plays each clip as a one-shot on this object's AudioSource, so overlapping sounds don't cut each
 * other off.
 */
using UnityEngine;

public class SoundEffects : MonoBehaviour {
  public AudioClip cashIn;

  public void Play(AudioClip clip) {
    this.GetComponent<AudioSource>().PlayOneShot(clip);
  }
}
