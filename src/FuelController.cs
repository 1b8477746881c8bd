/*
 * Tracks a car's fuel. Each frame it either refills while the car is inside a refuel trigger or
 * burns fuel while the car moves, then shows the level on the game's fuel gauge. Running empty
 * stops the engine and removes control. It publishes itself as a static instance that the gas can
 * reads and writes.
 */
using UnityEngine;
using UnityEngine.UI;

public class FuelController : MonoBehaviour {
	public static FuelController Instance;

	RCC_CarControllerV3 _rcc;
	GameController _game;
	Image _progress;
	UIEventMessage _messageController;
	bool IsRefuelling = false;

	public float _fuel = 100f;
	float _fuelConsumeSpeed = 1.0f;

	void Start () {
		_rcc = GetComponent<RCC_CarControllerV3>();
		_game = FindObjectOfType<GameController>();
		_progress = _game.FuelGauge.transform.Find("Level").GetComponent<Image>();
		_messageController = _game.GetComponent<UIEventMessage>();
		// Map 2 burns 0.4 units per second and every other map 0.9, so a full tank lasts 250 or
		// about 111 seconds of driving.
		_fuelConsumeSpeed *= MapSelector.SELECTED_MAP == 2 ? 0.4f : 0.9f;
		Instance = this;
	}

	void Update(){
		if (IsRefuelling) {
			Refuel();
		} else {
			ConsumeFuel ();
		}
		UpdateFuelBar();
	}

	public void ConsumeFuel(){
		// Fuel burns only above speed 5, so idling or crawling costs nothing.
		if (_rcc.speed > 5) {
			_fuel -= _fuelConsumeSpeed * Time.deltaTime;
		}

		// The check is strict, so a level of exactly zero still leaves the car drivable.
		if (_fuel < 0) {
			_rcc.canControl = false;
			_rcc.engineRunning = false;
		}
	}

	public void Refuel(){
		if (_fuel >= 100) {
			return;
		}

		// Refuelling adds 8 per second and can pass 100 by one frame's worth; at 50 fps, 99.9
		// becomes 100.06.
		_fuel += 8 * Time.deltaTime;
	}

	public void UpdateFuelBar(){
		// Fuel runs from 0 to 100, so scaling by 0.01 maps it to the image's 0-to-1 fill range.
		_progress.fillAmount = _fuel * 0.01f; 
	}

	void OnTriggerEnter(Collider other){
		if(other.tag == FuelStationController.TAG){
			IsRefuelling = true;
		}
	}

	void OnTriggerExit(Collider other){
		if(other.tag == FuelStationController.TAG){
			IsRefuelling = false;
		}

	}

    void OnDestroy()
    {
        Instance = null;
    }
}
