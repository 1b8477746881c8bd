// Stands in for the on-screen joystick asset: a named stick whose position the host sets (its `joystick NAME X Y`
// command); zero when released or hidden.
using UnityEngine;

public class UltimateJoystick : MonoBehaviour
{
    public string joystickName;
    Vector2 _position;

    static UltimateJoystick Find(string name)
    {
        foreach (UltimateJoystick j in FindObjectsOfType<UltimateJoystick>())
        {
            if (j.joystickName == name && j.isActiveAndEnabled)
            {
                return j;
            }
        }
        return null;
    }

    public static Vector2 GetPosition(string name)
    {
        UltimateJoystick j = Find(name);
        return j == null ? Vector2.zero : j._position;
    }

    // Moves the named stick, kept within its unit circle; false when no such stick is on screen.
    public static bool SetPosition(string name, Vector2 position)
    {
        UltimateJoystick j = Find(name);
        if (j == null)
        {
            return false;
        }
        j._position = position.magnitude > 1f ? position.normalized : position;
        return true;
    }

    void OnDisable()
    {
        _position = Vector2.zero;
    }
}
