/*
 * Turns on-screen pedal and steering buttons into static input values. Each button has a type and
 * copies its pressed state into the matching UIInput field every frame: 1 or 0 for the pedals, and
 * a bool for left and right.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIInput
{
    public static int INPUTBrake;
    public static int INPUTHandbrake;
    public static int INPUTThrottle;
    public static float INPUTSteeringWheel;
    public static bool INPUTLeft;
    public static bool INPUTRight;
}

public class UIInputControl : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// This follows pointer enter and exit rather than down and up. A finger sliding onto a button
    /// presses it and sliding off releases it, and with a mouse, hovering counts as pressed.
    /// </summary>
    private bool isPressed;
    public enum Type {THROTTLE, BRAKE, HANDBRAKE, LEFT, RIGHT}
    public Type type;

    private void Update()
    {
        switch (type)
        {
            case Type.THROTTLE:
                // The value is written from Update, so a button disabled while pressed leaves its
                // field at the last value written.
                UIInput.INPUTThrottle = isPressed ? 1 : 0;
                break;
            case Type.BRAKE:
                UIInput.INPUTBrake = isPressed ? 1 : 0;
                break;
            case Type.HANDBRAKE:
                UIInput.INPUTHandbrake = isPressed ? 1 : 0;
                break;
            case Type.LEFT:
                UIInput.INPUTLeft = isPressed;
                break;
            case Type.RIGHT:
                UIInput.INPUTRight = isPressed;
                break;
        }
        
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        isPressed = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        isPressed = false;
    }
}
