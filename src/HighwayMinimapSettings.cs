/*
 * Keeps this component only when map 2 is selected, then switches its object's camera to
 * perspective projection.
 */
using UnityEngine;

public class HighwayMinimapSettings : MonoBehaviour {

	// Use this for initialization
	void Awake() {
		if(MapSelector.SELECTED_MAP != 2) {
			// Destroys only this component, not its GameObject.
			Destroy(this);
		}
	}

	void Start () {
		var camera = GetComponent<Camera>();
		camera.orthographic = false;
	}
	
}
