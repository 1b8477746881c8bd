using UnityEngine;

public class TestTrafficVehicle : MonoBehaviour {

	private int currentSpeed = 10;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.F))
		{
			currentSpeed += 10;
			GetComponent<SWS.splineMove>().ChangeSpeed(currentSpeed);

		}

		if (Input.GetKeyDown(KeyCode.S))
		{
			currentSpeed -= 10;
			GetComponent<SWS.splineMove>().ChangeSpeed(currentSpeed);
		}
	}
}
