/*
 * Runs a highlight through the child sprite markers, advancing once per second. Start collects
 * every SpriteRenderer below this transform and schedules AnimateMarker to repeat with no initial
 * delay.
 */
using UnityEngine;

public class DirectionMarkersAnimator : MonoBehaviour {
  public static Color COLOR_GREEN = new Color(148.0f/255.0f, 255.0f/255.0f, 122.0f/255.0f);
  public static Color COLOR_YELLOW = new Color(246.0f/255.0f, 255.0f/255.0f, 88.0f/255.0f);
  SpriteRenderer[] markers;

  int currentMarkerIndex = 0;

	// Use this for initialization
	void Start () {
    this.markers = transform.GetComponentsInChildren<SpriteRenderer>();
    InvokeRepeating("AnimateMarker", 0, 1);
  }

  /// <summary>
  /// Paints every marker green, then marks only the current one yellow.
  /// </summary>
  void AnimateMarker() {
    for(int i = 0; i < this.markers.Length; i++) {
      this.markers[i].color = DirectionMarkersAnimator.COLOR_GREEN;
    }

    this.markers[this.currentMarkerIndex].color = DirectionMarkersAnimator.COLOR_YELLOW;
    
    // Wraps the index around the marker count: with 4 markers the highlight goes 0, 1, 2, 3, 0.
    this.currentMarkerIndex = (this.currentMarkerIndex + 1) % this.markers.Length;
  }
}
