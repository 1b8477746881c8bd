// Stands in for the vehicle-physics car asset's enter/exit part on the walking character: shows the enter button
// near a car and gets in on its click.
using UnityEngine;
using UnityEngine.UI;

public class RCC_EnterExitPlayer : MonoBehaviour
{
    public const float ENTER_DISTANCE = 4f;

    public SmoothCamera cameraTPS;
    public GameObject canvasTPS;
    public Button btnEnterVehicle;
    public GameObject canvasVehicleJoystick;
    public GameObject rccCamera;
    public GameObject rootOfPlayer;

    RCC_EnterExitCar _nearCar;

    void Awake()
    {
        if (rootOfPlayer == null)
        {
            rootOfPlayer = gameObject;
        }
    }

    void Start()
    {
        if (btnEnterVehicle != null)
        {
            btnEnterVehicle.onClick.AddListener(OnEnterClicked);
        }
    }

    void Update()
    {
        _nearCar = null;
        float best = ENTER_DISTANCE;
        foreach (RCC_EnterExitCar car in FindObjectsOfType<RCC_EnterExitCar>())
        {
            float d = Vector3.Distance(rootOfPlayer.transform.position, car.transform.position);
            if (d <= best)
            {
                best = d;
                _nearCar = car;
            }
        }
        if (btnEnterVehicle != null)
        {
            btnEnterVehicle.gameObject.SetActive(_nearCar != null);
        }
    }

    void OnEnterClicked()
    {
        if (_nearCar != null && !_nearCar.IsPlayerIn)
        {
            _nearCar.Act(rootOfPlayer);
        }
    }
}
