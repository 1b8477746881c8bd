using UnityEngine;

public class AnimationFinisher : MonoBehaviour 
{
	public AnimationFinisher()
	{

	}

	public void DisableMe()
	{
		gameObject.SetActive(false);
	}
}
