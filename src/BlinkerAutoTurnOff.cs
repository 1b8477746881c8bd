/*
 * Turns off the UI blinker toggles once the car steers past a small threshold, checked every frame
 * against the RCC controller's steerInput; toggle listeners registered in Start sample steerInput
 * when a toggle comes on.
 */
using UnityEngine;

public class BlinkerAutoTurnOff : MonoBehaviour
{

	private RCC_CarControllerV3 	rcc;
	private UIController 			ui;

	private float					steeringInput;
	private float					rotationDeltaTreshold = 0.02f;
	
	private void Start()
	{
		rcc = GetComponent<RCC_CarControllerV3>();
		ui = GameObject.FindObjectOfType<UIController>();

		ui.leftBlinker.onValueChanged.AddListener(delegate  { OnLeftBlinkerClicked(); });
		ui.rightBlinker.onValueChanged.AddListener(delegate { OnRightBlinkerClicked(); });
	}

	private void Update()
	{
		if (ui.leftBlinker.isOn)
		{
			// With the left toggle on, a steer input of 0.02 or more calls BlinkersOff; the right
			// toggle mirrors this at -0.02 or less.
			if (rcc.steerInput >= rotationDeltaTreshold)
			{
				ui.BlinkersOff();
			}

			steeringInput = transform.rotation.y;
		}

		if (ui.rightBlinker.isOn)
		{
			if (rcc.steerInput <= -rotationDeltaTreshold)
			{
				ui.BlinkersOff();
			}

			steeringInput = transform.rotation.y;
		}
	}

	private void OnLeftBlinkerClicked()
	{
		if (ui.leftBlinker.isOn)
		{
			steeringInput = rcc.steerInput;
		}
	}

	private void OnRightBlinkerClicked()
	{
		if (ui.rightBlinker.isOn)
		{
			steeringInput = rcc.steerInput;
		}
	}
}
