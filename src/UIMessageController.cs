/*
 * Shows a message at full opacity, holds it, fades it out and then deactivates it, driven frame by
 * frame by a READY, RUNNING and STOPPED state machine. RequireComponent ensures that Awake finds a
 * CanvasGroup.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasGroup))]
public class UIMessageController : MonoBehaviour
{
    public enum State
    {
        READY = 0,
        RUNNING = 1,
        STOPPED = 2
    }

    private CanvasGroup canvasGroup;

    public Text text;

    public float animationSpeed = 1f;
    private float stillTime = 1f;
    public State state = State.STOPPED;

    void Awake()
    {
        canvasGroup = GetComponent<CanvasGroup>();
    }

    /// <summary>
    /// Any activation restarts the sequence, even though the field starts as STOPPED.
    /// </summary>
    void OnEnable()
    {
        state = State.READY;
    }

    public void Show(string message)
    {
        text.text = message;
        gameObject.SetActive(true);
        // If the popup is already showing, this restarts it at full opacity with the new text.
        state = State.READY;
    }

    void Update()
    {
        // Deactivation waits until the frame after the fade ends, and Update stops running while
        // the object is inactive.
        if (state == State.STOPPED)
        {
            gameObject.SetActive(false);
            return;
        }

        if (state == State.READY)
        {
            canvasGroup.alpha = 1f;
            // Alpha is 1 here, so the hold always starts at 0.5.
            stillTime = canvasGroup.alpha / 2;
            state = State.RUNNING;
        }

        // Both the hold and the fade decay by a factor of deltaTime times animationSpeed each
        // frame. At 60 fps with speed 1, the hold falls below 0.01 in about 233 frames (about 3.9
        // s), and the fade reaches 0.01 after about 274 more frames (about 4.6 s). Lerp clamps its
        // factor, so a factor of 1 or more ends each phase in a single frame.
        stillTime = Mathf.Lerp(stillTime, 0f, Time.deltaTime * animationSpeed);
        if (stillTime > 0.01f)
            return;

        canvasGroup.alpha = Mathf.Lerp(canvasGroup.alpha, 0, Time.deltaTime * animationSpeed);
        // The value is snapped to exactly zero because Lerp only approaches 0 and never reaches
        // it.
        if (canvasGroup.alpha < 0.01f)
        {
            canvasGroup.alpha = 0f;
            stillTime = canvasGroup.alpha / 2;
            state = State.STOPPED;
        }
    }
}
