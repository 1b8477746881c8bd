/*
 * Flashes a vehicle's left and right blinker meshes from the turn flags of the waypoint its
 * PathFollower is currently heading to. Awake finds four child renderers by name and hides them.
 * Update advances one shared timer, so a flagged side is lit for the first half of each blink
 * period and dark for the second half, while an unflagged side stays off.
 */
using UnityEngine;

public class BlinkerController : MonoBehaviour {

	public enum Blinker {LEFT, RIGHT}

	private float 				_blinkTime = 1f;
	private MeshRenderer[] 		_leftBlinker;
	private MeshRenderer[] 		_rightBlinker;
	private bool 				_leftBlinkerOn, _rightBlinkerOn;
	private float 				_timer;
	private PathFollower 		_pathFollower;


	public bool disabled = false;

	private void Awake () 
	{
		_pathFollower = GetComponent<PathFollower>();

		// 0-back, 1-front
		_leftBlinker = new MeshRenderer[2];
		_rightBlinker = new MeshRenderer[2];

		// Index 0 holds the back lamp and 1 the front; each child must exist under these exact
		// names, or Find returns null and GetComponent throws.
		_leftBlinker[0] = transform.Find("BlinkerLeftB").GetComponent<MeshRenderer>();
		_leftBlinker[1] = transform.Find("BlinkerLeftF").GetComponent<MeshRenderer>();

		_rightBlinker[0] = transform.Find("BlinkerRightB").GetComponent<MeshRenderer>();
		_rightBlinker[1] = transform.Find("BlinkerRightF").GetComponent<MeshRenderer>();

		// Turn off all blinkers at start

		_leftBlinker[0].enabled = _leftBlinker[1].enabled = _rightBlinker[0].enabled = _rightBlinker[1].enabled = false;
	}

	private void Update () 
	{
		if (disabled)
		{
			return;
		}

		_timer += Time.deltaTime;
		// This is the follower's current target, so blinking starts as soon as a turn node becomes
		// the target.
		WaypointInfo nodeInfo = _pathFollower.path.nodes[_pathFollower.currentPoint];

		if (nodeInfo.rightTurn)
		{
			if (_timer < _blinkTime * 0.5f)
			{
				SetBlinkers(_rightBlinker, true);
			}
			else if (_timer >= _blinkTime * 0.5f && _timer < _blinkTime)
			{
				SetBlinkers(_rightBlinker, false);
			}
		}
		else
		{
			SetBlinkers(_rightBlinker, false);
		}

		if (nodeInfo.leftTurn)
		{
			if (_timer < _blinkTime * 0.5f)
			{
				SetBlinkers(_leftBlinker, true);
			}
			else if (_timer >= _blinkTime * 0.5f && _timer < _blinkTime)
			{
				SetBlinkers(_leftBlinker, false);
			}
		}
		else
		{
			SetBlinkers(_leftBlinker, false);
		}

		// The timer restarts from zero rather than keeping the overshoot, so the next cycle starts
		// lit on the following frame.
		if (_timer > _blinkTime)
		{
			_timer = 0;		
		}
	}

	private void SetBlinkers (MeshRenderer[] blinkers, bool on)
	{
		for (int i = 0; i < blinkers.Length; i++)
		{
			blinkers[i].enabled = on;
		}
	}
}
