using UnityEngine;

public class TestAds : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.A))
		{
			NativeHandler.OnGameEnter(OnGameEnterCallback);
		}
	}

	public void OnGameEnterCallback()
	{
	}
}
