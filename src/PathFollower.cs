using System;
using UnityEngine;

// Traffic vehicle and pedestrian path following.
//
// Has Two types of path follow.

public class PathFollower : MonoBehaviour
{
	public bool DEBUG = false;

	public enum Type {LINEAR, CURVED}
	public Type type = Type.CURVED;
	
	
	// simple data types that are needed for the follower
	public PathController 	path; 				// the path to follow
	public int 				startPoint; 		// starting point
	public bool 			reverse; 			// follow the track in reverse?
	public bool 			autoStart; 			// auto-start when the scene starts?
	
	public float speed = 8.0f; 					// how fast to move
	public float rotationSpeed = 0.05f; 		// how fast to turn
	
	[Header("Calculated params")]
	public float actualReachDistance = 100.0f; 	// precalculated distance used in determining advance distance between nodes
	
	[HideInInspector]
	public int 			pathIndex;
	[HideInInspector]
	public int 			currentPoint; 			// current node which this is currently reaching to
	private int 		currentPointNoMod; 		// how many times did we go over the points list?
	
	private bool 		isStarted; 				// started moving?
	private bool 		isMoving; 				// started -> moving?
	
	public bool 		isBackward; 			// vehicle moves backward?


	// Start/Resume moving.
	public void StartMove()
	{
		if (path == null)
		{
			Debug.LogError("Path not set.");
			return;
		}

		if (path.isInverted)
		{
			currentPoint = nfmod(startPoint - 1, path.nodeCount);
			currentPointNoMod = startPoint - 1;
		}
		else
		{
			if (this.type == Type.CURVED)
			{
				currentPoint = nfmod(startPoint + 1, path.nodeCount);
				currentPointNoMod = startPoint + 1;
			}
			else
			{
				currentPoint = startPoint + 1;

				if (currentPoint >= path.nodeCount)
				{
					currentPoint = path.nodeCount - 2;
					isBackward = true;
				}

				currentPointNoMod = startPoint + 1;
			}
		}
		
		transform.position = path.nodes[startPoint].transform.position;
		LookAtNextNode();
		isStarted = isMoving = true;
	}

	public bool IsMoving()
	{
		return isMoving && isStarted;
	}

	public void Stop()
	{
		this.isMoving = false;
	}

	public void Resume()
	{
		this.isMoving = true;
	}

	public void ChangeSpeed(float speed)
	{
		this.speed = speed;
	}

	public float GetSpeed()
	{
		if (isMoving)
		{
			return speed;
		}

		return 0;
	}

	public int GetCurrentPoint()
	{
		return currentPoint;
	}

	public int GetCurrentPointNoMod()
	{
		return currentPointNoMod;
	}
	
	// start moving when the scene starts?
	private void Start()
	{
		if (autoStart)
		{
			StartMove();
		}
	}

	private void Update()
	{
		if (!isStarted)
		{
			return;
		}

		if (!isMoving)
		{
			return;
		}

		if (this.type == Type.CURVED)
		{
			UpdateCurved();
		}
		else
		{
			UpdateLinear();
		}
	}

	private void UpdateCurved()
	{
		// get the path node we need to reach
		
		Vector3 pos = path.GetNodePos(currentPoint);

		// get the direction vector that connects between two points
		
		Vector3 dir = pos - transform.position;

		// get the dot product to determine how much we need to progress towards the node we are trying to reach
		
		float dotF = Vector3.Dot(dir.normalized, transform.forward);

		// calculate rotation
		
		Quaternion rot = Quaternion.LookRotation(dir.normalized);

		// rotate and move

		transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * rotationSpeed);
		transform.position += transform.forward * Time.deltaTime * speed * dotF;

		// if we reached the destination calculate new points
		
		if (dir.sqrMagnitude <= actualReachDistance) 
		{
			ChangeDestNode();
		}
	}

	private void UpdateLinear()
	{
		// get the path node we need to reach
		
		Vector3 pos = path.GetNodePos(currentPoint);
		Vector3 dir = pos - transform.position;
		
		Quaternion rot = Quaternion.LookRotation(dir.normalized);
		transform.rotation = rot;
		
		transform.position += transform.forward * Time.deltaTime * speed;
		
		// if we reached the destination calculate new points
		if (dir.sqrMagnitude <= 0.5f) 
		{
			if (isBackward)
			{
				currentPoint = currentPoint - 1;

				if (currentPoint <= -1)
				{
					currentPoint = 1;
					isBackward = false;
				}
			}
			else
			{
				currentPoint = currentPoint + 1;
			
				if (currentPoint >= path.nodeCount)
				{
					currentPoint = path.nodeCount - 2;
					isBackward = true;
				}
			}
		}
	}
	
	// convert RCC KM/H speed value to traffic speed.
	public static float RCCToTrafficSpeed(float speed)
	{
		return (speed * 28f) / 128f;
	}

	public static float ToRccSpeed(float speed)
	{
		return speed / 0.21875f;
	}

	public static int nfmod( int x, int m ) {
		return ( x % m + m ) % m;
	}
	
	// rotate towards the node we need to reach
	public void LookAtNextNode()
	{
		// get the next node we need to reach
		
		Vector3 pos = path.GetNodePos(currentPoint);

		// get the direction vector that connects between two points
		
		Vector3 dir = pos - transform.position;
		dir = dir.normalized;

		// calculate rotation
		
		Quaternion rot = Quaternion.LookRotation(dir);

		// set rotation

		transform.rotation = rot;
	}

	private void ChangeDestNode()
	{
		// Calculate next node destination

		if (path.isInverted)
		{
			currentPoint--;
			currentPointNoMod--;

			if (currentPoint < 0)
			{
				currentPoint = path.nodeCount - 1;
			}
		}
		else
		{
			currentPoint++;
			currentPointNoMod++;

			if (currentPoint >= path.nodeCount)
			{
				currentPoint = 0;
			}
		}

		// calculate the 'actualReachDistance'
		
		int nodeIndex = nfmod(currentPoint - 1, path.nodeCount);
		actualReachDistance = (path.nodes[currentPoint].transform.position - path.nodes[nodeIndex].transform.position).sqrMagnitude * 0.3f;
	}
}
