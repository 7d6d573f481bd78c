/*
 * Handles a walking character, driven by a CharacterController, reaching parking spots and hands
 * play back to the van. The first hit on a "characterParking" object schedules ReturnControlToVan
 * 1.3 s later; it closes the van doors, turns the driving pads and camera buttons back on, points
 * SmoothFollow at the van and resets its colliders and kinematic state. A hit on
 * "characterParking1" closes the doors, brakes the van, turns off its side colliders and shows the
 * success dialog.
 */
using UnityEngine;

public class characterControllerParking : MonoBehaviour
{
    public GameObject vanObj;
    public GameObject leftDoorPrisonVan;
    public GameObject RightDoorPrisonVan;
    public GameObject PrisonVanSlide;
    /// <summary>
    /// Never reset, so ReturnControlToVan is scheduled at most once in this component's lifetime.
    /// </summary>
    bool isFirstParkingHit=true;
    private void Start(){}

    private void Update(){}

    /// <summary>
    /// Shows the three pads again, plus the two camera buttons held by the GameDialogs on the main
    /// camera.
    /// </summary>
    private void controlsOn()
    {
        vanObj.GetComponent<CarController>().BreakPad.SetActive(true);
        vanObj.GetComponent<CarController>().GearPad.SetActive(true);
        vanObj.GetComponent<CarController>().GasPad.SetActive(true);
        Camera.main.GetComponent<GameDialogs>().innercambtn.SetActive(true);
        Camera.main.GetComponent<GameDialogs>().sidecambtn.SetActive(true);
    }

    private void OnControllerColliderHit(ControllerColliderHit hit)
    {
        // Logs the tag of every non-ground contact, on each contact event.
        if (hit.gameObject.tag != "ground")
        {
            Debug.Log(hit.gameObject.tag);
        }
        // The hit repeats every frame of contact, and isFirstParkingHit lets only the first one
        // schedule ReturnControlToVan.
        if (hit.gameObject.tag == "characterParking" && isFirstParkingHit)
        {
            Debug.Log("character parking*****************");
            Invoke("ReturnControlToVan", 1.3f);
            isFirstParkingHit = false;
        }

        // Unlike the tag above, this branch has no once-only guard and runs on each contact event,
        // calling Dia_Success every time.
        if (hit.gameObject.tag == "characterParking1")
        {
            Debug.Log("character parking1*****************");


            leftDoorPrisonVan.GetComponent<Animation>().Play("prisonVanDoorleftCloseAnim");
            RightDoorPrisonVan.GetComponent<Animation>().Play("prisonVanDoorRightCloseAnim");
            PrisonVanSlide.GetComponent<Animation>().Play("prisonVanSlideCloseAnim");
            vanObj.GetComponent<CarController>().apply_brakes = true;
            vanObj.GetComponent<Rigidbody>().isKinematic = false;
            vanObj.GetComponent<Rotation>().enabled = false;
            vanObj.GetComponent<Detection>().leftside.GetComponent<Collider>().enabled = false;
            vanObj.GetComponent<Detection>().rightside.GetComponent<Collider>().enabled = false;
            vanObj.GetComponent<Detection>().frontside.GetComponent<Collider>().enabled = false;
            vanObj.GetComponent<ParrallelParking>().isjoystickactive = false;
            vanObj.GetComponent<Detection>().body.GetComponent<Collider>().enabled = true;

            Camera.main.gameObject.GetComponent<GameDialogs>().Dia_Success();
        }
    }

    /// <summary>
    /// Called by name through Invoke, so the string above must match. It puts the camera back
    /// behind the van at distance 5.08 and height 2.5, retargets ParrallelParking to its
    /// parkingObj, and makes the van body dynamic with Rotation on and its three side colliders
    /// off.
    /// </summary>
    void ReturnControlToVan()
    {
        controlsOn();

        leftDoorPrisonVan.GetComponent<Animation>().Play("prisonVanDoorleftCloseAnim");
        RightDoorPrisonVan.GetComponent<Animation>().Play("prisonVanDoorRightCloseAnim");
        PrisonVanSlide.GetComponent<Animation>().Play("prisonVanSlideCloseAnim");

        Camera.main.GetComponent<SmoothFollow>().target = vanObj.transform;

        Camera.main.GetComponent<SmoothFollow>().distance = 5.08f;
        Camera.main.GetComponent<SmoothFollow>().height = 2.5f;

        vanObj.GetComponent<ParrallelParking>().Target = vanObj.GetComponent<ParrallelParking>().parkingObj.transform;
        vanObj.GetComponent<ParrallelParking>().joystick.SetActive(false);
        vanObj.GetComponent<ParrallelParking>().isjoystickactive = false;
        vanObj.GetComponent<CarController>().apply_brakes = true;
        vanObj.GetComponent<Detection>().body.GetComponent<Collider>().enabled = true;
        vanObj.GetComponent<Rigidbody>().isKinematic = false;
        vanObj.GetComponent<Rotation>().enabled = true;

        vanObj.GetComponent<Detection>().leftside.GetComponent<Collider>().enabled = false;
        vanObj.GetComponent<Detection>().rightside.GetComponent<Collider>().enabled = false;
        vanObj.GetComponent<Detection>().frontside.GetComponent<Collider>().enabled = false;
    }
}
