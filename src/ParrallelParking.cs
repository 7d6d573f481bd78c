/*
 * Runs a two-stage stop for the vehicle this script is on: it must reach parkingObj1 and then
 * parkingObj, each time at the accepted angle. Update keeps an arrow pointed at the current target
 * and sets one flag per spot when the vehicle's heading is in range. OnTriggerStay acts when the
 * vehicle overlaps a spot whose flag is set. Each stage turns off the pads held in CarController
 * and the camera buttons held in the main camera's GameDialogs, opens the van doors, shows the
 * joystick and moves the follow camera onto it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ParrallelParking : MonoBehaviour {
	public GameObject carObj;
    public GameObject person;
    public GameObject referance;
    public GameObject parkingObj;
    public GameObject parkingObj1;
    public GameObject joystick;
    public GameObject characterParking;
	public GameObject leftDoorPrisonVan;
	public GameObject RightDoorPrisonVan;
	public GameObject PrisonVanSlide;
    public GameObject characterParking1;
	public bool isjoystickactive;
    public Transform DirectionalArrow;
    public Transform Target;
    public bool StopSteer = true;
    
	private Camera cam;
	public bool isActiveParking;
	public bool isActiveParkingEnd;
	// Use this for initialization
	void Start () {
		joystick.SetActive (false);
        // The arrow starts on the first spot; stage one moves it to parkingObj.
        Target = parkingObj1.transform;
	}
	public void controlsOff(){
		GetComponent<CarController>().BreakPad.SetActive(false);
		GetComponent<CarController>().GearPad.SetActive(false);
		GetComponent<CarController>().GasPad.SetActive(false);
		
		Camera.main.GetComponent<GameDialogs>().innercambtn.SetActive(false);
		Camera.main.GetComponent<GameDialogs>().sidecambtn.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
        DirectionalArrow.LookAt(Target);
        // The vector runs from the spot to the vehicle, so a positive dot product means the spot
        // lies behind the vehicle. The 0.6 to 0.65 window accepts about 49 to 53 degrees between
        // the heading and that vector: a dot of 0.62 sets the flag, and 0.7 clears it.
        Vector3 targetDir = transform.position - parkingObj1.transform.position;
        float dotSP = Vector3.Dot(transform.forward, targetDir.normalized);
        if (dotSP > 0.6f && dotSP < 0.65f)
        {
            isActiveParking = true;
        }
        else
            isActiveParking = false;

				// Runs the same angle test against the second spot.
				Vector3 targetDir2 = transform.position - parkingObj.transform.position;
				float dotSP2 = Vector3.Dot(transform.forward, targetDir2.normalized);
				if (dotSP2 > 0.6f && dotSP2 < 0.65f)
				{
						isActiveParkingEnd = true;
				}
				else
						isActiveParkingEnd = false;

		}

		/// <summary>
		/// Runs on each physics step while a collider overlaps, so both the flag from the latest
		/// Update and the overlapped object must match.
		/// </summary>
		void OnTriggerStay(Collider col) {
		if(isActiveParking && col.gameObject == parkingObj1)
		{
				controlsOff();
				GetComponent<Rotation>().enabled = false;
				StopSteer = false;
				// Swapping the spots hides the first one and makes stage two reachable; the arrow
				// then points at the second spot.
				parkingObj1.SetActive(false);
				parkingObj.SetActive(true);
				Target = parkingObj.transform;
				// A kinematic body together with the brakes holds the vehicle still while the
				// doors open.
				carObj.transform.GetComponent<Rigidbody>().isKinematic = true;
				carObj.GetComponent<CarController>().apply_brakes=true;
					leftDoorPrisonVan.GetComponent<Animation>().Play ("prisonVanDoorleftOpenAnim");
					RightDoorPrisonVan.GetComponent<Animation>().Play ("prisonVanDoorRightOpenAnim");
					PrisonVanSlide.GetComponent<Animation>().Play ("prisonVanSlideOpenAnim");
				joystick.SetActive(true);
				isjoystickactive =true;
				Camera.main.GetComponent<GameDialogs>().innerCamera.SetActive(false);
				// The follow camera switches to the joystick object at a close distance of 1.34
				// and a height of 0.43.
				Camera.main.GetComponent<SmoothFollow>().target = joystick.transform;
				Camera.main.GetComponent<SmoothFollow>().distance = 1.34f;
				Camera.main.GetComponent<SmoothFollow>().height = .43f;
					// The four colliders referenced by Detection are switched on.
					carObj.GetComponent<Detection>().body.GetComponent<Collider>().enabled=true;
					carObj.GetComponent<Detection>().leftside.GetComponent<Collider>().enabled=true;
					carObj.GetComponent<Detection>().rightside.GetComponent<Collider>().enabled=true;
					carObj.GetComponent<Detection>().frontside.GetComponent<Collider>().enabled=true;
		}
		if(isActiveParkingEnd && col.gameObject == parkingObj)
	{
		controlsOff();
		GetComponent<Rotation>().enabled = false;
		characterParking1.SetActive(true);
		leftDoorPrisonVan.GetComponent<Animation>().Play ("prisonVanDoorleftOpenAnim");
		RightDoorPrisonVan.GetComponent<Animation>().Play ("prisonVanDoorRightOpenAnim");
		PrisonVanSlide.GetComponent<Animation>().Play ("prisonVanSlideOpenAnim");
		joystick.SetActive(true);
		isjoystickactive =true;
		// Stage two also snaps person to the pose of referance and clears the static steering flag
		// for every Rotation user.
		person.transform.position = referance.transform.position;
		person.transform.rotation = referance.transform.rotation;
		// Hiding parkingObj stops further overlaps with it, so this stage does not repeat while
		// the spot stays inactive.
		parkingObj.SetActive(false);
		carObj.transform.GetComponent<Rigidbody>().isKinematic = true;
		Rotation.canSteer = false;
		Camera.main.GetComponent<GameDialogs>().innerCamera.SetActive(false);
		Camera.main.GetComponent<SmoothFollow>().target = joystick.transform;
		Camera.main.GetComponent<SmoothFollow>().distance = 1.34f;
		Camera.main.GetComponent<SmoothFollow>().height = .43f;
					carObj.GetComponent<Detection>().leftside.GetComponent<Collider>().enabled=true;
					carObj.GetComponent<Detection>().rightside.GetComponent<Collider>().enabled=true;
					carObj.GetComponent<Detection>().frontside.GetComponent<Collider>().enabled=true;
					carObj.GetComponent<Detection>().body.GetComponent<Collider>().enabled=true;
	}
	}
}
