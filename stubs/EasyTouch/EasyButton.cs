// Replacement for the Easy Touch asset's button, written from what the game calls: while enabled,
// a press inside its screen circle sends its receiver method to its receiver object.
using UnityEngine;

public class EasyButton : MonoBehaviour
{
    /// <summary>Screen circle, in pixels.</summary>
    public Vector2 center;
    public float radius = 50;
    public GameObject receiver;
    public string receiverMethod;

    void Update()
    {
        Vector2 at;
        bool pressed;
        EasyJoystick.Pointer(out at, out pressed);
        if (pressed && receiver != null && EasyJoystick.Offset(at, center, radius).magnitude <= 1)
            receiver.SendMessage(receiverMethod);
    }
}
