/*
 * Start hooks the three toggles to handlers. The blinker handlers pass each change to the player's
 * controller and to the car's indicator lights, and the seatbelt handler keeps a flag for other
 * scripts to read. Switching one blinker on turns the other off, which runs that toggle's own
 * handler with false before the new side is applied.
 */
using UnityEngine;
using UnityEngine.UI;

// The driving screen's controls: blinker toggles (one at a time) and the seat belt.
public class UIController : MonoBehaviour 
{
	public Toggle 		leftBlinker;
	public Toggle 		rightBlinker;
	public Toggle 		seatbelt;
	public GameObject 	sfx;

	/// <summary>
	/// Changes only through the seatbelt toggle's change event.
	/// </summary>
	[HideInInspector]
	public bool 		seatbeltOK;

	void Start () 
	{
		leftBlinker.onValueChanged.AddListener(OnLeftBlinkerChanged);
		rightBlinker.onValueChanged.AddListener(OnRightBlinkerChanged);
		seatbelt.onValueChanged.AddListener(OnSeatbeltChanged);
	}

	private void OnLeftBlinkerChanged(bool status)
	{
		if (status)
		{
			// Setting isOn fires the right toggle's handler with false, which also sets the
			// indicators to Off. This must happen before the Left value below is set, or that Off
			// would replace it. No event fires when the right blinker was already off.
			rightBlinker.isOn = false;
		}

		PlayerController player = FindObjectOfType<PlayerController>();
		if (player != null)
		{
			player.LeftBlinker(status);
			player.GetComponent<RCC_CarControllerV3>().indicatorsOn = status ? RCC_CarControllerV3.IndicatorsOn.Left : RCC_CarControllerV3.IndicatorsOn.Off;
		}
	}

	private void OnRightBlinkerChanged(bool status)
	{
		if (status)
		{
			// Same ordering as in the left handler: the left handler's Off runs first, and Right
			// is set after it.
			leftBlinker.isOn = false;
		}

		PlayerController player = FindObjectOfType<PlayerController>();
		if (player != null)
		{
			player.RightBlinker(status);
			player.GetComponent<RCC_CarControllerV3>().indicatorsOn = status ? RCC_CarControllerV3.IndicatorsOn.Right : RCC_CarControllerV3.IndicatorsOn.Off;
		}
	}

	private void OnSeatbeltChanged(bool status)
	{
		seatbeltOK = status;
	}

	public void BlinkersOff()
	{
		// Clearing the toggles fires the handler only of one that was on. The calls below reset
		// the player and the indicators even when neither toggle was on.
		leftBlinker.isOn = false;
		rightBlinker.isOn = false;

		PlayerController player = FindObjectOfType<PlayerController>();
		if (player != null)
		{
			player.BlinkersOff();
			player.GetComponent<RCC_CarControllerV3>().indicatorsOn = RCC_CarControllerV3.IndicatorsOn.Off;
		}
	}
}
