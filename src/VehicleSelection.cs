/*
 * Stores the vehicle chosen in the rotator in static fields, with the index reset to 0 on Start,
 * so other code can read the choice without a reference to this object.
 */
using UnityEngine;

public class VehicleSelection : MonoBehaviour {
    public static int SELECTED_VEHICLE_INDEX = 0;
    public static string SELECTED_VEHICLE_ID;
	
	void Start () {
        SELECTED_VEHICLE_INDEX = 0;
        UnlockableItemsRotator unlockableItemsRotator = FindObjectOfType<UnlockableItemsRotator>();
        unlockableItemsRotator.OnItemSelected += OnVehicleSelected;
    }

    public void OnVehicleSelected(int index, UnlockableItem item)
    {
        SELECTED_VEHICLE_INDEX = index;
        // The id stays null until the first selection event, while the index already reads 0 after
        // Start.
        SELECTED_VEHICLE_ID = item.id;
    }
}
