/*
 * Scores the player at intersections from trigger events on gate colliders. Entering a gate
 * records the side entered, penalises entry when that side's GATE entry is false, and sets
 * enterDone. Update then keeps the first blinker switched on after entry. Exiting works out the
 * turn from the entry and exit sides, checks it against any Instruction on the entry gate and
 * against that blinker, then resets the flags. The component removes itself in free ride.
 */
using UnityEngine;

public class IntersectionDetector : MonoBehaviour {

	public static string TAG_INTERSECTION_GATE = "gate";
	public static string TAG_STOP = "stop";

	public Intersection.Direction 	usedBlinker = Intersection.Direction.FORWARD;
	
	private Intersection.Gate enter, exit;
	private Vector3 enterGatePosition, exitGatePosition;

	private PlayerController 	player;
	private GameController		game;
	private Intersection 		intersection;
	private Instruction         instruction;

	/// <summary>
	/// Set on entry and cleared on exit; while set, further gate entries are ignored, so
	/// overlapping gate colliders cannot overwrite the entry side.
	/// </summary>
	private bool enterDone;

	private void Awake() 
	{
		if (MainMenuController.GAME_MODE == MainMenuController.GameMode.FREE_RIDE)
		{
			// Only this component is removed, so free ride gets no intersection scoring.
			Destroy(this);
		}
	}

	// Use this for initialization
	void Start () 
	{
		player = GetComponent<PlayerController>();
		game = FindObjectOfType<GameController>();
	}

	// Update is called once per frame
	void Update () 
	{
		// getting last blinker used
		if (usedBlinker == Intersection.Direction.FORWARD && enterDone)
		{
			usedBlinker = GetActiveBlinker();
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == TAG_INTERSECTION_GATE)
		{
			if (enterDone)
			{
				return;	
			}

			intersection = other.GetComponent<Intersection>();
			instruction = other.GetComponent<Instruction>();

			enterGatePosition = other.ClosestPointOnBounds(transform.position);
			// IsSemaphoreRed reads this enter field, so it must be assigned before the light check
			// below.
			enter = (Intersection.Gate)CalculateGateIndex(other, enterGatePosition);

			// Check semaphore
			if (IsSemaphoreRed(intersection))
			{
				// Running a red light only pushes a negative score event; the car is not stopped.
				player.score.events.Push(ScoreController.Event.Create(-ScoreController.SCORE_RED_CROSSING, "-" + ScoreController.SCORE_RED_CROSSING + " XP " + Localizator.Instance().GetString(LANG.Key.NOT_STOPPING_ON_RED) + "!"));
				Log.i("semaphore is red");
			}
			else
			{
				Log.i("semaphore OK");
			}

			enterDone = true;
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.tag == TAG_INTERSECTION_GATE)
		{
			// isPassed keeps the same intersection from being scored twice; it is set at the end
			// of this method.
			if (other.GetComponent<Intersection>().isPassed)
			{
				return;
			}

			exitGatePosition = other.ClosestPointOnBounds(transform.position);
			exit = (Intersection.Gate)CalculateGateIndex(other, exitGatePosition);

			// nfmod gives a non-negative remainder: enter 3 and exit 1 give 1-3 = -2, which
			// becomes 2. The result, 0 to 3, is cast straight to Intersection.Direction, so that
			// enum must follow this numbering.
			Intersection.Direction turn = (Intersection.Direction) Mathf.Abs(nfmod((int)exit - (int)enter, 4));

			Log.i("enterGate: " + enter + ", exitGate: " + exit);
			Log.i("turn: " + turn);
			
			// Check direction instructions
			if (instruction != null)
			{
				Log.i("instruction: " + instruction.direction);

				// A wrong turn fails the level, passing -250 to LevelFailed; a correct one pushes
				// a bonus event.
				if (instruction.direction != turn)
				{
					game.LevelFailed(Localizator.Instance().GetString(LANG.Key.NOT_FOLLOWING_INSTRUCTIONS) + "!", -250);
					Log.i("wrong turn");
				}
				else
				{
					player.score.events.Push(ScoreController.Event.Create(ScoreController.SCORE_INSTRUCTION, "+" + ScoreController.SCORE_INSTRUCTION + " XP " + Localizator.Instance().GetString(LANG.Key.FOLLOWING_INSTRUCTIONS) + "!"));
				}

				// Cleared so the instruction is checked only once per passage.
				instruction = null;
			}

			// Check blinker usage
			if (turn != Intersection.Direction.FORWARD)
			{
				Log.i("blinker: " + usedBlinker);

				// Only turns are checked; a blinker on the wrong side, or none at all, costs
				// SCORE_BLINKER.
				if (turn == usedBlinker)
				{
					player.score.events.Push(ScoreController.Event.Create(ScoreController.SCORE_BLINKER, "+" + ScoreController.SCORE_BLINKER + " XP " + Localizator.Instance().GetString(LANG.Key.BLINKER_USAGE) + "!"));
					Log.i("blinker ok.");
				}
				else
				{
					player.score.events.Push(ScoreController.Event.Create(-ScoreController.SCORE_BLINKER, "-" + ScoreController.SCORE_BLINKER + " XP " + Localizator.Instance().GetString(LANG.Key.WRONG_BLINKER_USAGE) + "!"));
					Log.i("blinker NOK.");
				}
			}

			// Resetting flags
			usedBlinker = Intersection.Direction.FORWARD;
			other.GetComponent<Intersection>().isPassed = true;
			enterDone = false;
		}
	}

	/// <summary>
	/// Maps a point on a gate collider to a side index in the collider's local frame: the larger
	/// absolute dot product, with local forward or right, picks the axis, and its sign picks the
	/// side. Example: local point (0.2, 0, -0.9) gives dotP -0.98 and dotP2 0.22, so it returns 0
	/// (back); (0.9, 0, 0.2) returns 3 (right). Ties go to left or right.
	/// </summary>
	public static int CalculateGateIndex(Collider collider, Vector3 position) 
	{
		Vector3 localPos = collider.transform.InverseTransformPoint(position);
		Vector3 directionToCollisionPoint = localPos.normalized;
		
		// calculate bet collider forward vector and direction to collision point
		float dotP = Vector3.Dot(directionToCollisionPoint, Vector3.forward);
		float dotP2 = Vector3.Dot(directionToCollisionPoint, Vector3.right);
		
		// absolute values of the dot products
		float absdotP = Mathf.Abs(dotP);
		float absdotP2 = Mathf.Abs(dotP2);
		
		// check if dot product is above or below a threshold (so as to determine the side)
		if (dotP > 0f) 
		{
			if (absdotP > absdotP2) 
			{
				//    FRONT
				return 2;
			} 
			else if (dotP2 > 0f) 
			{
				//    RIGHT
				return 3;
			} 
			else 
			{
				//    LEFT
				return 1;
			}
		} 
		else 
		{
			if (absdotP > absdotP2) 
			{
				//    BACK
				return 0;
			} 
			else if (dotP2 > 0f) 
			{
				//    RIGHT
				return 3;
			} 
			else 
			{
				//    LEFT
				return 1;
			}
		}
		
	}

	// return true if semaphore is red, else false
	public bool IsSemaphoreRed(Intersection intersection)
	{
		// Uses the enter field, not a parameter, so the result is for the last gate entered; a
		// false GATE entry reads as red.
		switch (enter)
		{
			case Intersection.Gate.GATE0:
				return !intersection.GATE[0];

			case Intersection.Gate.GATE1:
				return !intersection.GATE[1];

			case Intersection.Gate.GATE2:
				return !intersection.GATE[2];

			case Intersection.Gate.GATE3:
				return !intersection.GATE[3];
			default:
				return false;
		}
	}

	public Intersection.Direction GetActiveBlinker()
	{
		// Left wins when both toggles are on.
		if (player.input.leftBlinker.isOn)
		{
			return Intersection.Direction.LEFT;
		}

		if (player.input.rightBlinker.isOn)
		{
			return Intersection.Direction.RIGHT;
		}

		return Intersection.Direction.FORWARD;
	}

	/// <summary>
	/// Floored modulo: nfmod(-2, 4) = -2 - 4*floor(-0.5) = 2, where C#'s % would give -2.
	/// </summary>
	private float nfmod(float a,float b) {
		return a - b * Mathf.Floor(a / b);
	}

}
