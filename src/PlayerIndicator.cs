/*
 * Moves the player's minimap marker above the player at INDICATOR_HEIGHT, a height the other
 * markers share, and turns it with the player's heading.
 */
using UnityEngine;

public class PlayerIndicator : MonoBehaviour 
{
	public static float INDICATOR_HEIGHT = 150f;
	public Transform player;
	
	/// <summary>
	/// Parents the MinimapCamera to this marker and zeroes its local x and y, so the minimap
	/// follows and rotates with the player.
	/// </summary>
	void Start () {
		Transform c = GameObject.Find("MinimapCamera").transform;
		c.parent = transform;
		c.localPosition = new Vector3 (0f, 0f, c.localPosition.z);
	}

	void Update () {
		if (player == null) return;
		transform.position = new Vector3(player.position.x, INDICATOR_HEIGHT, player.position.z);
		transform.rotation = Quaternion.Euler(new Vector3(90, player.rotation.eulerAngles.y, 0));
	}
}
