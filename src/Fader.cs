/*
 * Fades a CanvasGroup in each time the object is enabled. Alpha starts at 0.1, eases toward 1
 * every frame, and is reset to 0.1 on disable so the next enable fades again.
 */
using UnityEngine;

[ RequireComponent(typeof(CanvasGroup)) ]
public class Fader : MonoBehaviour 
{
	private CanvasGroup canvasGroup;

	public float speed = 6.5f;

	private bool fadingIn = false;

	private void Awake()
	{
		this.canvasGroup = GetComponent<CanvasGroup>();
		this.canvasGroup.alpha = 0.1f;
	}

	private void OnEnable()
	{
		this.fadingIn = true;
	}

	private void OnDisable()
	{
		this.fadingIn = false;
		this.canvasGroup.alpha = 0.1f;
	}

	private void Update()
	{
		if(!this.fadingIn) return;

		this.canvasGroup.alpha = Mathf.Lerp(this.canvasGroup.alpha, 1, Time.deltaTime * speed);
		// Lerp only approaches 1, so the fade snaps to full once alpha passes 0.9 and then stops
		// updating.
		if(this.canvasGroup.alpha > 0.9f) {
			this.canvasGroup.alpha = 1;
			this.fadingIn = false;
		}
	}
}
