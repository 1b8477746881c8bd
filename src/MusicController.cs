/*
 * Keeps one music player alive across scene loads and switches between looping menu and game clips
 * on its AudioSource.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MusicController : MonoBehaviour {
  private static MusicController instance;

  public AudioClip menuMusic;

  public AudioClip gameMusic;

  void Awake () {
    // The first instance becomes the static one and survives scene changes. Any later copy, such
    // as one from reloading the menu scene, destroys itself before reaching DontDestroyOnLoad.
    if (instance!= null && instance != this) {
      Destroy(this.gameObject);
      return;
    } else {
      instance = this;
    }
    DontDestroyOnLoad (this.gameObject);
  }

  public void PlayMenuMusic() {
    AudioSource source = this.GetComponent<AudioSource>();
    // Leaves menu music untouched when it is already playing, so returning to the menu does not
    // restart the track. Game music has no such check and always restarts.
    if(source.isPlaying && source.clip == this.menuMusic) {
      return;
    }
    source.Stop();
    source.clip = this.menuMusic;
    source.loop = true;
    source.Play();
  }

  public void PlayGameMusic() {
    AudioSource source = this.GetComponent<AudioSource>();
    source.Stop();
    source.clip = this.gameMusic;
    source.loop = true;
    source.Play();
  }

  public void Stop() {
    AudioSource source = this.GetComponent<AudioSource>();
    source.Stop();
  }
}
