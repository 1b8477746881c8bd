/*
 * Moves a third-person character from the on-screen left joystick, relative to where the camera
 * faces. Each physics step smooths the joystick vector, publishes it in a static field, moves the
 * rigidbody, turns the body toward the movement, and feeds the input size to the animator. It
 * needs an Animator and a Rigidbody on the same object and a SmoothCamera in the scene.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour {
    public LayerMask groundLayer;

    public float maxSpeed = 3f;
    private float crouchedSpeed = 0.7f;
    private float inputSpeed = 5f;
    private float camRayLength = 100f;

    private Vector3 movement;
    private Animator _animator;
    private Rigidbody _rigidbody;
    private float speed;
    private bool IsCrouching;
    private SmoothCamera _smoothCamera;
    public static Vector3 userInput;
    private Vector3 input;

    void Awake()
    {
        _animator = GetComponent<Animator>();
        _rigidbody = GetComponent<Rigidbody>();
        _smoothCamera = FindObjectOfType<SmoothCamera>();
    }

    void FixedUpdate()
    {
        // Store the input axes.
        var h = Input.GetAxis("Horizontal");
        // The keyboard axes read here are replaced by the joystick values two lines down, so only
        // the joystick steers.
        float v = Input.GetAxisRaw("Vertical");
        Vector2 m = UltimateJoystick.GetPosition("LeftJoystick");
        h = m.x;
        v = m.y;

        //store the same Vector3 as 'input' in another additional static variable. It'll be usefull in one external source
        input = Vector3.Lerp(input, new Vector3(h, 0, v), Time.deltaTime * inputSpeed);
        userInput = input;

        Move(input);
        Rotate(input);
        Animate(input);
        
    }

    void Move(Vector3 input)
    {
        if (input.magnitude == 0) return;
        float currentSpeed = IsCrouching ? crouchedSpeed : maxSpeed;
        // The target speed scales with stick deflection: a half-pushed stick while standing aims
        // at 3 * 0.5 = 1.5 units per second.
        speed = Mathf.Lerp(speed, currentSpeed * input.magnitude, 20 * Time.deltaTime);
        // Rotating by the camera's yaw turns stick-forward into camera-forward on the ground, so pushing
        // up walks away from the camera whatever its pitch.
        movement = Quaternion.Euler(0, _smoothCamera.transform.eulerAngles.y, 0) * input.normalized * speed * Time.deltaTime;
        _rigidbody.MovePosition(transform.position + movement);
    }

    void Rotate(Vector3 input)
    {
        if (input.magnitude == 0) return;
        Quaternion camRot = _smoothCamera.transform.rotation;
        // Zeroing x and z leaves only a turn about the vertical axis, so the target direction
        // stays horizontal whatever the camera's pitch.
        camRot.x = camRot.z = 0;

        Vector3 targetDirection = camRot * input.normalized;
        if (targetDirection.sqrMagnitude != 0)
        {
            // The turn rate also scales with deflection, so a light push turns the body slowly.
            transform.rotation = Quaternion.Lerp(
                transform.rotation,
                Quaternion.LookRotation(targetDirection),
                20f * input.magnitude * Time.deltaTime);
        }
        
    }

    void Animate(Vector3 input)
    {
        // All three parameters get the same magnitude, so the animator learns how far the stick is
        // pushed but not in which direction.
        _animator.SetFloat(AnimatorInputs.inputHorizontal, input.magnitude);
        _animator.SetFloat(AnimatorInputs.inputVertical, input.magnitude);
        _animator.SetFloat(AnimatorInputs.inputMagnitude, input.magnitude);
        _animator.SetBool(AnimatorInputs.isCrouching, IsCrouching);
    }

    /// <summary>
    /// Defining OnAnimatorMove, even empty, stops root motion from moving the body and leaves
    /// position to the rigidbody.
    /// </summary>
    void OnAnimatorMove()
    {
       
    }

}
