/*
 * Lets the walking player refill an empty car with a gas can. When the player leaves a car with no
 * fuel, the can and its bar appear. Carrying the can into a station trigger fills it at 20 per
 * second and copies its level straight into the car's fuel. It relies on FuelController.Instance
 * and on UI objects found by path under TPSCanvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class GasCanController : MonoBehaviour {
    public static GasCanController Instance;

    public Transform gascan;
    public GameObject gascanUI;
    public Image gascanFuelBar;
	private bool IsRefuelling = false;

    private float _fuel = 0;

    void Awake(){
		gascan.gameObject.SetActive(false);
        gascanUI = GameObject.Find("TPSCanvas/GascanFuel");
        gascanFuelBar = GameObject.Find("TPSCanvas/GascanFuel/Level").GetComponent<Image>();
        gascanFuelBar.fillAmount = 0;
		gascanUI.SetActive (false);

		Instance = this;
    }

	public void OnExitCar(){
		// This reads the car's static instance, so a FuelController must be alive in the scene.
		if(FuelController.Instance._fuel <= 0){
			_fuel = 0;
			gascanFuelBar.fillAmount = 0;
			gascan.gameObject.SetActive(true);
			gascanUI.SetActive (true);
		}else{
			gascan.gameObject.SetActive(false);
			gascanUI.SetActive (false);
		}
	}

	void Update(){
		if (IsRefuelling) {
			// The stop check runs before the add, so the add is capped: at 99 with a 0.1 s frame,
			// the level ends at 100.
			if( _fuel >= 100){
                IsRefuelling = false;
            }
			
			_fuel = Mathf.Min(_fuel + 20 * Time.deltaTime, 100);
			// The car's fuel is overwritten rather than added to, so during a refill it always
			// equals the can's level.
			FuelController.Instance._fuel = _fuel;
			gascanFuelBar.fillAmount = _fuel * 0.01f;
		}
	}

	void OnTriggerEnter(Collider other){
		if(other.tag == FuelStationController.TAG){
            // A hidden can means the player hasn't left an empty car, so entering a station then
            // does nothing.
            if (!gascan.gameObject.activeSelf)
            {
                return;
            }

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
