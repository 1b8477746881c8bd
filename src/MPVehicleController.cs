/*
 * In multiplayer it caches the car's Rigidbody and RCC controller; outside multiplayer the
 * component destroys itself in Awake. Entering a trigger tagged pedestrian plays the pedestrian
 * sound and fails the multiplayer game.
 */
using UnityEngine;

public class MPVehicleController : MonoBehaviour
{
    [HideInInspector]
    public RCC_CarControllerV3 rcc;

    [HideInInspector]
    public Rigidbody _rigidbody;

    private void Awake()
    {
        if (MainMenuController.GAME_MODE != MainMenuController.GameMode.MULTIPLAYER)
        {
            Destroy(this);
        }
        else
        {
            _rigidbody = GetComponent<Rigidbody>();
            rcc = GetComponent<RCC_CarControllerV3>();
        }
    }

    private void Start()
    {
        _rigidbody = GetComponent<Rigidbody>();
        rcc = GetComponent<RCC_CarControllerV3>();
    }

    // collision support
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "pedestrian")
        {
            // Both SFX and MPGameController are looked up on every hit and must exist in the
            // scene, or the next call throws.
            SFX sfx = FindObjectOfType<SFX>();
            sfx.audioSource.PlayOneShot(sfx.pedestrian);

            MPGameController mpgame = FindObjectOfType<MPGameController>();
            mpgame.GameFailed();
        }
    }
}
