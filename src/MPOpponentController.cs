using UnityEngine;

public class MPOpponentController : MonoBehaviour
{
    private Vector3 _startPos;
    private Vector3 _destinationPos;
    private Quaternion _startRot;
    private Quaternion _destinationRot;
    private float _lastUpdateTime;
    private Vector3 _lastKnownVel;
    private float _timePerUpdate = .16f; // default opponent position update rate

    private void Start()
    {
        _startPos = transform.position;
        _startRot = transform.rotation;
    }

    private void Update()
    {
        // we might have missed an update, let's simulate it
        // this is "okay" because ping time always varies and synchronization is never perfect
        // anyway. not a very professional solution, but it works pretty well and very little
        // network operations are required. good enough for a game :)
        float delta = (Time.time - _lastUpdateTime) / _timePerUpdate;

        // Quaternion.Slerp and Vector3.Lerp interpolate positions / rotations
        if (delta <= 1.0f)
        {
            transform.position = Vector3.Lerp(_startPos, _destinationPos, delta);
            transform.rotation = Quaternion.Slerp(_startRot, _destinationRot, delta);
        }
        else
        {
            // simulate velocity
            transform.position = transform.position + _lastKnownVel * Time.deltaTime;
        }
    }

    public void SetCarInformation(Vector3 position, Vector3 rotation, Vector3 velocity)
    {
        _startPos = transform.position;
        _startRot = transform.rotation;

        position.y = 0f;
        _destinationPos = position;
        _destinationRot = Quaternion.Euler(rotation.x, rotation.y, rotation.z);
        _lastKnownVel = velocity;
        _lastUpdateTime = Time.time;
    }
}
