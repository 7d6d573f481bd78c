using UnityEngine;

/// <summary>
/// The van's steering wheel, beside CarController. A pointer pressed on the wheel turns it by the
/// angle it sweeps around the wheel's centre (clockwise is right and positive), up to maxAngle either
/// way; on release the wheel returns to 0. The wheel's angle is CarController.totalRotation, and steer
/// follows it through CarController's divider.
/// </summary>
public class Rotation : MonoBehaviour
{
    /// <summary>
    /// True while the player may steer. GameDialogs, PoliceCameraViewDisable and ParrallelParking
    /// set it.
    /// </summary>
    public static bool canSteer = true;
    public GameObject wheel;
    public float maxAngle = 270.0f;
    // Degrees per second at which a released wheel turns back.
    public float returnSpeed = 540.0f;
    bool dragging;
    float lastPointerAngle;
    CarController car;

    void Start()
    {
        car = GetComponent<CarController>();
    }

    void Update()
    {
        if (!canSteer)
        {
            return;
        }
        Vector3 pointer = Input.mousePosition;
        bool pressed = Input.GetMouseButtonDown(0);
        bool held = Input.GetMouseButton(0);
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            pointer = touch.position;
            pressed = touch.phase == TouchPhase.Began;
            held = touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled;
        }

        Vector3 centre = car.hcamera.WorldToScreenPoint(wheel.transform.position);
        float pointerAngle = Mathf.Atan2(pointer.y - centre.y, pointer.x - centre.x) * Mathf.Rad2Deg;
        RaycastHit hit;
        if (pressed && Physics.Raycast(car.hcamera.ScreenPointToRay(pointer), out hit) && hit.collider.gameObject == wheel)
        {
            dragging = true;
            lastPointerAngle = pointerAngle;
        }

        if (dragging && held)
        {
            // Screen angles grow anticlockwise, so a clockwise sweep adds to the wheel.
            car.totalRotation = Mathf.Clamp(car.totalRotation + Mathf.DeltaAngle(pointerAngle, lastPointerAngle), -maxAngle, maxAngle);
            lastPointerAngle = pointerAngle;
        }
        else
        {
            dragging = false;
            car.totalRotation = Mathf.MoveTowards(car.totalRotation, 0, returnSpeed * Time.deltaTime);
        }

        car.steer = Mathf.Clamp(car.totalRotation / car.divider, -car.maxSteer, car.maxSteer);
        wheel.transform.localRotation = Quaternion.Euler(0, 0, -car.totalRotation);
    }
}
