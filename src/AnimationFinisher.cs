/*
 * Offers one public method that deactivates the game object this component sits on.
 */
using UnityEngine;

public class AnimationFinisher : MonoBehaviour 
{
	public void DisableMe()
	{
		gameObject.SetActive(false);
	}
}
