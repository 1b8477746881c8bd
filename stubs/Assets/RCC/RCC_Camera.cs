// Stands in for the vehicle-physics car asset's camera: follows the player's car from behind and above.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
    const float DISTANCE = 6f, HEIGHT = 2.5f;

    void LateUpdate()
    {
        if (playerCar == null)
        {
            return;
        }
        transform.position = playerCar.position - playerCar.forward * DISTANCE + Vector3.up * HEIGHT;
        transform.LookAt(playerCar.position + Vector3.up);
    }
}
