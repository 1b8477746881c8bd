/*
 * Blinks a car's indicator lamp according to status. With a 0.3 s step, the selected side is off
 * for the first 0.3 s of each 0.6 s cycle and on for the second, while the other side is forced
 * off. Awake finds one renderer per side under Chassis and starts with both off. Setting disabled
 * skips Update, leaving the lamps as they were.
 */
using UnityEngine;

public class IndicatorController : MonoBehaviour {

	[HideInInspector]
	public Blinker status;

	public enum Blinker { LEFT, RIGHT, OFF };

	private MeshRenderer[] _leftBlinker;
	private MeshRenderer[] _rightBlinker;

	private bool _leftBlinkerOn;
	private bool _rightBlinkerOn;
	private float _blinkTime = 0.3f;
	private float _timer;

	public bool disabled;

	void Awake () {
		_leftBlinker = new MeshRenderer[1];
		_rightBlinker = new MeshRenderer[1];

		_leftBlinker[0] = transform.Find("Chassis/BlinkerLeftB").GetComponent<MeshRenderer>();
		_rightBlinker[0] = transform.Find("Chassis/BlinkerRightB").GetComponent<MeshRenderer>();

		_leftBlinker[0].enabled = _rightBlinker[0].enabled = false;
		status = Blinker.OFF;
	}
	
	// Update is called once per frame
	void Update () {
		if(disabled) return;

		// Both sides share one timer, so changing status mid-cycle continues the current phase
		// instead of restarting it.
		_timer += Time.deltaTime;
		if(status == Blinker.RIGHT) {
			if(_timer < _blinkTime) {
				SetBlinkers(_rightBlinker, false);
			} else if(_timer >= _blinkTime && _timer < _blinkTime * 2f) {
				SetBlinkers(_rightBlinker, true);
			}
		} else {
			SetBlinkers(_rightBlinker, false);
		}

		if(status == Blinker.LEFT) {
			if(_timer < _blinkTime) {
				SetBlinkers(_leftBlinker, false);
			} else if(_timer >= _blinkTime && _timer < _blinkTime * 2f) {
				SetBlinkers(_leftBlinker, true);
			}
		} else {
			SetBlinkers(_leftBlinker, false);
		}

		// The reset happens only once the timer passes 0.6 s, which starts the next off phase.
		if(_timer > _blinkTime * 2f) {
			_timer = 0f;
		}
	}

	void SetBlinkers(MeshRenderer[] blinkers, bool on) {
		for(int i=0; i<blinkers.Length; i++) {
			blinkers[i].enabled = on;
		}
	}
}
