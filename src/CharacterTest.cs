using UnityEngine;

public class CharacterTest : MonoBehaviour {
	// Use this for initialization
	void Start () {
		gameObject.layer = 31;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
