/*
 * Shows a coloured text message on a canvas group, holds it briefly, then fades it out and hides
 * it. Show sets the text and colour and marks the message READY. Each Update then moves READY to
 * RUNNING, shrinks a hold timer, and once the timer is near zero fades the alpha until STOPPED
 * deactivates the group.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIEventMessage : MonoBehaviour {
	public enum State{READY, RUNNING, STOPPED};
	public CanvasGroup canvasGroup;
	public Text text;
	public float animationSpeed = 1f;
	float stillTime = 3f;
	public State state = State.STOPPED;

	public static Color GREEN = new Color(224f/255f, 242f/255f, 55f/ 255f);
	public static Color RED = new Color(242f/255f, 82f/255f, 55f/ 255f);

	public void Show(string message, Color color){
		text.color = color;
		text.text = message;
		canvasGroup.gameObject.SetActive(true);
		state = State.READY;
	}

	void Update () {
		if (state == State.STOPPED) {
			canvasGroup.gameObject.SetActive (false);
			return;
		}
		if (state == State.READY) {
			canvasGroup.alpha = 1f;
			// The hold starts at 0.5 (alpha 1 halved), which replaces the initial 3. Each frame it
			// loses a fraction deltaTime * animationSpeed of what remains, until it drops below
			// 0.01.
			stillTime = canvasGroup.alpha / 2;
			state = State.RUNNING;
		}

		stillTime = Mathf.Lerp (stillTime, 0, Time.deltaTime * animationSpeed);
		if (stillTime <= 0.01f) {
			canvasGroup.alpha = Mathf.Lerp (canvasGroup.alpha,  0, Time.deltaTime * animationSpeed);
			// Lerp toward zero never lands exactly on zero, so this threshold ends the fade and
			// snaps alpha to 0.
			if (canvasGroup.alpha < 0.01f) {
				canvasGroup.alpha = 0;
				stillTime = canvasGroup.alpha / 2;
				state = State.STOPPED;
			}
		}
	}
}
