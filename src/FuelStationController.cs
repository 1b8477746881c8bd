/*
 * Tags a station so the fuel and gas can triggers recognize it, and removes the station from play
 * outside free ride mode.
 */
using UnityEngine;

public class FuelStationController : MonoBehaviour {
    public const string TAG = "RefuelMark";
    
    void Awake()
    {
        tag = TAG;
        if(MainMenuController.GAME_MODE != MainMenuController.GameMode.FREE_RIDE)
        {
            gameObject.SetActive(false);
        }
    }


}
