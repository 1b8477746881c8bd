// Stands in for the vehicle-physics car asset's enter/exit part on the car: Act puts the walking character in
// or takes it out, and switches cameras, canvases and buttons between walking and driving.
using UnityEngine;
using UnityEngine.UI;

public class RCC_EnterExitCar : MonoBehaviour
{
    public Button btnExitVehicle;
    public GameObject carCamera;
    public Transform getOutPosition;

    RCC_CarControllerV3 _car;
    RCC_EnterExitPlayer _driver;
    float _driverGroundY;

    public bool IsPlayerIn
    {
        get { return _driver != null; }
    }

    void Awake()
    {
        _car = GetComponent<RCC_CarControllerV3>();
        if (getOutPosition == null)
        {
            getOutPosition = new GameObject("GetOutPosition").transform;
            getOutPosition.SetParent(transform, false);
            getOutPosition.localPosition = new Vector3(-2.5f, 0f, 0f);
        }
    }

    void Start()
    {
        if (btnExitVehicle != null)
        {
            btnExitVehicle.onClick.AddListener(OnExitClicked);
        }
    }

    void OnExitClicked()
    {
        if (_driver != null)
        {
            Act(_driver.rootOfPlayer);
        }
    }

    public void Act(GameObject player)
    {
        if (_driver == null)
        {
            GetIn(player.GetComponentInChildren<RCC_EnterExitPlayer>(true));
        }
        else
        {
            GetOut();
        }
    }

    void GetIn(RCC_EnterExitPlayer driver)
    {
        _driver = driver;
        GameObject root = driver.rootOfPlayer;
        _driverGroundY = root.transform.position.y;
        // Inside, the character rides along with the car, hidden.
        root.SetActive(false);
        root.transform.SetParent(transform, false);
        root.transform.localPosition = Vector3.zero;
        root.transform.localRotation = Quaternion.identity;

        _car.canControl = true;
        _car.engineRunning = true;
        GameObject cam = carCamera != null ? carCamera : driver.rccCamera;
        if (cam != null)
        {
            RCC_Camera follow = cam.GetComponent<RCC_Camera>();
            if (follow != null)
            {
                follow.playerCar = transform;
            }
            cam.SetActive(true);
        }
        Show(driver.cameraTPS != null ? driver.cameraTPS.gameObject : null, false);
        Show(driver.canvasTPS, false);
        Show(driver.canvasVehicleJoystick, true);
        Show(btnExitVehicle != null ? btnExitVehicle.gameObject : null, true);
        Show(driver.btnEnterVehicle != null ? driver.btnEnterVehicle.gameObject : null, false);
    }

    void GetOut()
    {
        RCC_EnterExitPlayer driver = _driver;
        _driver = null;
        GameObject root = driver.rootOfPlayer;
        root.transform.SetParent(null);
        root.transform.position = new Vector3(getOutPosition.position.x, _driverGroundY, getOutPosition.position.z);
        root.transform.rotation = Quaternion.Euler(0f, transform.rotation.eulerAngles.y, 0f);
        root.SetActive(true);

        _car.canControl = false;
        _car.speed = 0f;
        _car.throttleInput = 0f;
        _car.steerInput = 0f;
        Show(carCamera != null ? carCamera : driver.rccCamera, false);
        Show(driver.cameraTPS != null ? driver.cameraTPS.gameObject : null, true);
        Show(driver.canvasTPS, true);
        Show(driver.canvasVehicleJoystick, false);
        Show(btnExitVehicle != null ? btnExitVehicle.gameObject : null, false);

        if (GasCanController.Instance != null)
        {
            GasCanController.Instance.OnExitCar();
        }
    }

    static void Show(GameObject go, bool on)
    {
        if (go != null)
        {
            go.SetActive(on);
        }
    }
}
