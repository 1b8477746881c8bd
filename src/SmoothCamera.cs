/*
 * Orbits a camera around a target at a fixed distance. Each physics step refreshes an aim point
 * 1.7 units above the target, then either turns the camera by touchpad drag deltas or faces the
 * aim point. Finally it places the camera that distance behind the aim point along its facing. The
 * distance is taken from the offset's length on the first step that has a target.
 */
using UnityEngine;

public class SmoothCamera : MonoBehaviour {
    public Transform target;

    float xAxis;
    float yAxis;

    const float speed = 5f;
    const float inputSensitivity = 0.05f;
    bool IsInitialized;

    Vector3 _targetPosition;
    float height = 1.7f;
    float distance = 10f;
    public Vector3 offset;

    [HideInInspector]
    Vector3 input;

	void Start () {
	
	}

    void FixedUpdate()
    {
        if (target == null)
        {
            return;
        }

        if (!IsInitialized)
        {
            Initialize();
            IsInitialized = true;
        }

        UpdateTarget();

        if (InputTouchpad.IsPressedDown)
        {
            // Example: a 40-pixel drag to the right adds 40 * 0.05 = 2 degrees of yaw this step.
            // The vertical delta is negated, so dragging up lowers the pitch angle.
            xAxis = InputTouchpad.HorizontalDelta * inputSensitivity;
            yAxis = -InputTouchpad.VerticalDelta * inputSensitivity;

            var angles = this.transform.rotation.eulerAngles;
            angles.x += yAxis;
            angles.y += xAxis;
            angles.z = 0;
            Quaternion targetRotation = Quaternion.Euler(angles);
            this.transform.rotation = targetRotation;
        }
        else
        {
            // Looking from the last position toward the moved aim point lets the camera swing
            // after the target, whereas a drag holds the rotation fixed.
            transform.LookAt(_targetPosition);
        }

        // Example: with distance 10 and an unrotated camera, the camera sits at the aim point
        // minus 10 on z.
        transform.position = _targetPosition + transform.rotation * new Vector3(0, 0, -distance);
    }
    
    void Initialize()
    {
        UpdateTarget();

        // Only the offset's length is used, so its direction has no effect.
        distance = offset.magnitude;
    }

    void UpdateTarget()
    {
        _targetPosition = target.transform.position;
        _targetPosition.y = target.transform.position.y + height;
    }
}
