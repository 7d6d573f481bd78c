// Replacement for the Easy Touch asset's joystick, written from what the game calls: while enabled,
// a pointer pressed inside its screen circle raises On_JoystickMove every held frame and
// On_JoystickMoveEnd once on release.
using System;
using UnityEngine;

public class MovingJoystick
{
    public string joystickName;
    /// <summary>Offset from the centre over the radius, length at most 1.</summary>
    public Vector2 joystickAxis;
}

public class EasyJoystick : MonoBehaviour
{
    public static event Action<MovingJoystick> On_JoystickMove;
    public static event Action<MovingJoystick> On_JoystickMoveEnd;

    /// <summary>Screen circle, in pixels.</summary>
    public Vector2 center;
    public float radius = 80;
    bool dragging;

    /// <summary>Mouse button 0, or the first touch: where it is, whether it went down this frame, whether it is held.</summary>
    internal static bool Pointer(out Vector2 at, out bool pressed)
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            at = touch.position;
            pressed = touch.phase == TouchPhase.Began;
            return touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled;
        }
        at = Input.mousePosition;
        pressed = Input.GetMouseButtonDown(0);
        return Input.GetMouseButton(0);
    }

    internal static Vector2 Offset(Vector2 at, Vector2 center, float radius) =>
        new Vector2((at.x - center.x) / radius, (at.y - center.y) / radius);

    void Update()
    {
        Vector2 at;
        bool pressed, held = Pointer(out at, out pressed);
        Vector2 axis = Offset(at, center, radius);
        if (pressed && axis.magnitude <= 1) dragging = true;
        if (!dragging) return;
        var move = new MovingJoystick { joystickName = name, joystickAxis = axis.magnitude > 1 ? axis / axis.magnitude : axis };
        if (held) On_JoystickMove?.Invoke(move);
        else
        {
            dragging = false;
            On_JoystickMoveEnd?.Invoke(move);
        }
    }
}
