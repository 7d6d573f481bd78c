/*
 * Turns presses on on-screen pads into steering and wheel torque for a vehicle that carries a
 * lift. Each Update runs only while none of the pause, game-over, start or time flags blocks it.
 * It zeroes power and brake, then raycasts from hcamera to read the pads: the mouse in the Windows
 * or OSX editor, every touch on any other platform. The results go into apply_gas, apply_brakes,
 * isForwardGear and the lift state, and those flags become motor or brake torque on the colliders
 * in wheels. The same pass spins the tyre meshes from collider rpm, turns the front disks and
 * moves the idle engine pitch. Update relies on the AudioSources and pad positions set up in
 * Start, and other scripts drive it through Pause, SoundStop, isGameStarted and the public flags.
 */
using UnityEngine;
using System.Collections;

public class CarController : MonoBehaviour
{

    /// <summary>
    /// Each entry must carry a WheelCollider, read through GetCollider. Indices 0 and 1 are
    /// steered, 2 and 3 always get motor torque, and 4 and 5 are read only when isGameHasMoreTires
    /// is set.
    /// </summary>
    public Transform[] wheels; // drag your collider cars here
    /// <summary>
    /// Only entries 0 and 1 are read, and each frame both get a fresh Y rotation, so a rotation set
    /// elsewhere on the Y axis is lost.
    /// </summary>
    public Transform[] frdisks; // drag all your front disks here, order is 0 - front_left, 1 - front_right
    /// <summary>
    /// Visual meshes spun about X by the rpm of the collider at the same index: four entries, or
    /// six when isGameHasMoreTires is true.
    /// </summary>
    public Transform[] tyre;
    GameObject car;
    /// <summary>
    /// Written to the rigidbody in Start and again at the top of every unblocked Update, so a value
    /// the brake branch set lasts a single frame.
    /// </summary>
    public Vector3 Center_of_Mass;
    /// <summary>
    /// Update copies Center_of_Mass into this field every frame, before the brake branch hands it
    /// to the rigidbody.
    /// </summary>
    public Vector3 Center_of_Mass_Break;
    /// <summary>
    /// Multiplier on power. Touching a collider tagged "rot" sets it to 90, and leaving one sets it
    /// to 30, whatever the inspector value was.
    /// </summary>
    public float enginePower;
    /// <summary>
    /// Rebuilt each frame: zeroed, set to 0.6 or -0.6 while gas is applied, then multiplied by
    /// enginePower. With enginePower 30 in reverse it becomes -18 motor torque.
    /// </summary>
    public float power;
    /// <summary>
    /// Zeroed every frame and set to half the rigidbody mass while braking. Any value above zero
    /// cuts all motor torque for that frame.
    /// </summary>
    public float brake;
    /// <summary>
    /// This class only reads it, copying it to the steer angle of wheels 0 and 1 every frame.
    /// </summary>
    public float steer;
    private float yamount;

    /// <summary>
    /// Chooses the sign of power, and each GearPad press flips it together with the pad sprite.
    /// </summary>
    public bool isForwardGear;
    /// <summary>
    /// Chooses whether the next joystick press raises the lift (true) or lowers it (false).
    /// </summary>
    public bool isjoystickup;
    /// <summary>
    /// True once the lift has finished going up. The editor path sets it through IsLifterUp, the
    /// touch path through LiftIsUp and LiftIsDown.
    /// </summary>
    public bool isliftUp;
    int keypressed;
    public GameObject GasPad, BreakPad, GearPad, joystick, timeTextMesh, FolkLifter;

    public Sprite gearForward, gearReverse, joyForward, joyReverse;
    public GameObject excavatorbody;
    public Camera hcamera;
    bool front = false;
    bool back = false;
    bool apply_gas = false;
    /// <summary>
    /// Public because the parking script sets it to true to hold the van when control returns to
    /// it.
    /// </summary>
    public bool apply_brakes = false;
    bool isPaused = false;
    bool animat;
    CarController carscript;

    Vector3 v3StartRot;
    Vector2 v2Axis;
    float fStartAngle;
    bool flag = false;
    Vector2 lastMousePosition;
    public float totalRotation;
    bool reachedMaxRotation;
    bool isMouseUp;
    RuntimePlatform platform;
    RaycastHit hitt;

    public int i;
    string gearstring = "Forward";

    RaycastHit hit;
    RaycastHit hit2;
    Ray ray;
    /// <summary>
    /// Set only through SetGameOverWithCrash. While true, Update's gate stays closed and the touch
    /// loops stop early.
    /// </summary>
    bool isGameOver;
    WheelHit whit;

    /// <summary>
    /// Loaded in Start from the "fourwheeldrive" pref. When true, wheels 0 and 1 get the same motor
    /// torque as 2 and 3.
    /// </summary>
    public bool isFourWheelDrive;
    bool isCollisionEnable = true;

    bool EngineStart = true;

    public bool isGameStart;

    public AudioClip sound_carIdle;
    public AudioClip sound_raceUp, sound_raceDown;
    /// <summary>
    /// Start replaces both with new AudioSources added to this object, so values assigned in the
    /// inspector do not survive.
    /// </summary>
    public AudioSource carIdle_audio, raceUp_audio;

    // Start collision
    public AudioClip crashsound;
    string previousCollider = string.Empty;
    float timeToCollide;

    // Steer Controller
    public float maxSteer = 30.0f;
    /// <summary>
    /// Start overwrites this with 270 divided by the "steer" pref: the default of 30 gives 9, and
    /// 40 gives 6.75.
    /// </summary>
    public float divider = 30.0f;
    Texture2D handleTexture;     // The handle texture

    RaycastHit hitinside;

    bool StartTheCar = false;

    public AudioClip Carignition;
    public GameObject StartTheCarText;

    bool touchDown;

    public bool soundPlay = true;
    public bool soundStopFlag = true;

    public float Brake;
    public float forceStrength;
    bool iscollided=false;
    bool status = false;

    bool isGameFinished = false;

    /// <summary>
    /// When true, tyre and wheels both need at least six entries, or the spin step throws an index
    /// error.
    /// </summary>
    public bool isGameHasMoreTires;

    AudioClip brakeSound;

    /// <summary>
    /// Shown while gas is held. Hidden on a brake press or when a press on a pad ends.
    /// </summary>
    public GameObject[] sparks;

    // Use this for initialization

    void Start()
    {
        isliftUp = false;
        // Needs an object tagged controllsCamera with an AudioSource in the scene, or FindWithTag
        // yields null and Start stops here.
        GameObject.FindWithTag("controllsCamera").GetComponent<AudioSource>().volume = 0.5f;
        isGameStart = true;
        yamount = 0f;
        // Smooths how the physics-driven body is drawn between fixed steps. Its forces are
        // unchanged.
        GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
        brakeSound = Resources.Load<AudioClip>("Sounds/BRAKE -- 02");
        // Reference time for re-enabling collisions: Update turns isCollisionEnable back on 0.5 s
        // after this moment.
        timeToCollide = Time.timeSinceLevelLoad;
        isCollisionEnable = true;
        iscollided = false;
        GetComponent<Rigidbody>().centerOfMass = Center_of_Mass;
        isForwardGear = true;
        isjoystickup = true;
        apply_gas = false;
        apply_brakes = false;
        // Update picks the mouse branch in the editor and the touch branch anywhere else.
        platform = Application.platform;
        carscript = GetComponent<CarController>();
        flag = false;

        // Moves the pad to a screen column measured from the right edge while keeping its screen y
        // and depth. GasPad and GearPad share the Utils.getX(70) column; BreakPad uses getX(180),
        // further left.
        Vector3 temp = hcamera.WorldToScreenPoint(GasPad.transform.position);
        temp.x = Screen.width - Utils.getX(70);
        GasPad.transform.position = hcamera.ScreenToWorldPoint(temp);

        temp = hcamera.WorldToScreenPoint(BreakPad.transform.position);
        temp.x = Screen.width - Utils.getX(180);
        BreakPad.transform.position = hcamera.ScreenToWorldPoint(temp);

        temp = hcamera.WorldToScreenPoint(GearPad.transform.position);
        temp.x = Screen.width - Utils.getX(70);
        GearPad.transform.position = hcamera.ScreenToWorldPoint(temp);

        // Steer base controller initialization
        divider = 270.0f / PlayerPrefs.GetInt("steer", 30);

        // GetInt returns 0 when the key is missing, so a fresh install starts in two-wheel drive.
        isFourWheelDrive = PlayerPrefs.GetInt("fourwheeldrive") == 1;

        sound_carIdle = Resources.Load<AudioClip>("Sounds/ENGINE IDLE");

        // Steering Controller
        handleTexture = Resources.Load<Texture2D>("handle");

        // The idle loop starts two seconds after Start. Its pitch, which begins at the AudioSource
        // default, is then raised and lowered by Update.
        carIdle_audio = transform.gameObject.AddComponent<AudioSource>();
        carIdle_audio.clip = sound_carIdle;
        carIdle_audio.playOnAwake = false;
        carIdle_audio.rolloffMode = AudioRolloffMode.Linear;
        carIdle_audio.volume = 1.0f;
        carIdle_audio.loop = true;
        carIdle_audio.PlayDelayed(2.0f);

        raceUp_audio = transform.gameObject.AddComponent<AudioSource>();
        raceUp_audio.clip = sound_raceUp;
        raceUp_audio.playOnAwake = false;
        raceUp_audio.pitch = 0f;
    }

    /// <summary>
    /// Runs after a lift animation starts in the editor path. It waits t seconds, which is the clip
    /// length, then records the new lift state, makes the body dynamic again and flips
    /// isjoystickup. The flip happens here, at the end, not on the click.
    /// </summary>
    IEnumerator IsLifterUp(float t, bool up)
    {
        if (up)
        {
            yield return new WaitForSeconds(t);
            isliftUp = true;
            transform.GetComponent<Rigidbody>().isKinematic = false;
            isjoystickup = !isjoystickup;
        }

        else
        {
            yield return new WaitForSeconds(t);
            isliftUp = false;
            transform.GetComponent<Rigidbody>().isKinematic = false;
            isjoystickup = !isjoystickup;
        }
    }

    /// <summary>
    /// Called by name through Invoke 1.5 s after a touch raises the lift, so renaming it breaks
    /// that call. It leaves isjoystickup alone because the touch path flips it on the tap.
    /// </summary>
    public void LiftIsUp()
    {
        isliftUp = true;
        transform.GetComponent<Rigidbody>().isKinematic = false;
    }

    public void LiftIsDown()
    {
        isliftUp = false;
        transform.GetComponent<Rigidbody>().isKinematic = false;
    }

    /// <summary>
    /// Only sets the two sound flags, which this class never reads.
    /// </summary>
    public void SoundPlayOneTime()
    {

        soundPlay = false;
        soundStopFlag = true;


    }

    /// <summary>
    /// Also triggered by the Return key in Update, even while paused, because that check runs
    /// before the gate.
    /// </summary>
    public void SoundStop()
    {
        carIdle_audio.Stop();
        soundStopFlag = false;
        soundPlay = true;
    }

    /// <summary>
    /// Update reads no input until this has been called with true.
    /// </summary>
    public void isGameStarted(bool started)
    {
        isGameStart = started;
    }

    /// <summary>
    /// Changes only the sprite; isForwardGear keeps its current value.
    /// </summary>
    public void Default()
    {

        GearPad.GetComponent<SpriteRenderer>().sprite = gearForward;
    }


    void Update()
    {
        // This check sits outside the gate below, so it runs whatever the pause and time flags
        // are.
        if (Input.GetKeyDown("return"))
        {
            SoundStop();

        }

        // When the gate is closed, nothing writes to the wheel colliders, so the torques last set,
        // for example by Pause, stay in force.
        if (isPaused == false && isGameOver == false && isGameStart == true && TimeController.isTimeOver == false && TimeController.isGamePaused == false) //Prevent Communication while user is pausing the game
        {
            ray = hcamera.ScreenPointToRay(Input.mousePosition);
            if (Input.touchCount > 0)
                ray = hcamera.ScreenPointToRay(Input.GetTouch(0).position);

            GetComponent<Rigidbody>().centerOfMass = Center_of_Mass; // Reset center of mass before pad touch

            Center_of_Mass_Break = Center_of_Mass; // same with Center_of_Mass_break

            // The pads return to flat every frame and tilt 30 degrees further down only while
            // their flag is set, so they look pressed.
            GasPad.transform.localRotation = Quaternion.Euler(0, 0, 0);
            BreakPad.transform.localRotation = Quaternion.Euler(0, 0, 0);

            // Cleared each frame so that nothing from the previous frame leaks into the torque
            // step unless a flag sets it again.
            power = 0;
            brake = 0;

            int touchCount = Input.touchCount;
            // On Android and iOS, lifting every finger clears both pedals at once. In the editor
            // this is skipped, and only a mouse release clears them.
            if (touchCount == 0)
            {
                // To stop a car while the touch is end ( on mobile only )
                if (platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer)
                {
                    power = 0;
                    brake = 0;
                    apply_brakes = false;
                    apply_gas = false;
                }
            }

            touchDown = false;

            // Only the two editor platforms take the mouse branch. Every other platform, a desktop
            // build included, goes through the touch branch.
            if (platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor)
            {
                ray = hcamera.ScreenPointToRay(Input.mousePosition);

                // Only the first collider on the ray counts, so a pad covered by any other
                // collider does not react.
                if (Physics.Raycast(ray, out hit))
                {
                    // Gas is checked every frame the button is held, not just on the press.
                    // apply_gas is cleared only by a release whose ray lands on GasPad or
                    // BreakPad.
                    if (Input.GetMouseButton(0) && hit.collider.gameObject == GasPad)
                    {
                        for (int j = 0; j < sparks.Length; j++)
                        {
                            sparks[j].SetActive(true);
                        }
                        apply_gas = true;
                        apply_brakes = false;
                        touchDown = true;

                    }
                    // Brake, joystick and gear react only in the frame the button goes down, so
                    // holding it does not repeat them.
                    if (Input.GetMouseButtonDown(0))
                    {
                        if (hit.collider.gameObject == BreakPad)
                        {
                            for (int j = 0; j < sparks.Length; j++)
                            {
                                sparks[j].SetActive(false);
                            }
                            GetComponent<AudioSource>().PlayOneShot(brakeSound);
                            apply_brakes = true;
                            apply_gas = false;
                        }
                        // A joystick press always applies the brakes and flips status, even when
                        // no lift animation starts.
                        if (hit.collider.gameObject == joystick)
                        {
                            Debug.Log(hit.collider.gameObject.name);
                            status = !status;
                            apply_brakes = true;
                            apply_gas = false;

                            // A press is ignored while the body is still kinematic from the last
                            // animation. isjoystickup changes only when IsLifterUp finishes, so an
                            // ignored press leaves it unchanged.
                            if (isjoystickup == true)
                            {
                                if (isliftUp == false && !transform.GetComponent<Rigidbody>().isKinematic)
                                {
                                    hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyReverse;
                                    FolkLifter.GetComponent<Animation>().Play("lifterUp");
                                    // Kinematic freezes the van while the lift animates, and
                                    // IsLifterUp clears it after the clip length. Until then a
                                    // click on the joystick starts nothing.
                                    transform.GetComponent<Rigidbody>().isKinematic = true;
                                    // The coroutine waits exactly as long as the clip, so dynamics
                                    // return when the lift stops moving.
                                    StartCoroutine(IsLifterUp(FolkLifter.GetComponent<Animation>()["lifterUp"].length, true));
                                }
                            }
                            else if (isliftUp == true && !transform.GetComponent<Rigidbody>().isKinematic)
                            {
                                hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyForward;
                                FolkLifter.GetComponent<Animation>().Play("lifterDown");
                                transform.GetComponent<Rigidbody>().isKinematic = true;
                                StartCoroutine(IsLifterUp(FolkLifter.GetComponent<Animation>()["lifterDown"].length, false));
                            }

                        }
                        // The sprite is set from the old gear before the flip, so it always shows
                        // the gear that is now active. Power takes the new sign in the same frame.
                        if (hit.collider.gameObject == GearPad)
                        {
                            if (isForwardGear)
                            {
                                hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearReverse;
                            }
                            else
                            {
                                hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearForward;
                            }
                            isForwardGear = !isForwardGear;

                        }



                    }

                    // The release is raycast again, so a release away from both pedals leaves
                    // apply_gas or apply_brakes set.
                    if (Input.GetMouseButtonUp(0))
                    {
                        ray = hcamera.ScreenPointToRay(Input.mousePosition);
                        if (Physics.Raycast(ray, out hit))
                        {
                            if (hit.collider.gameObject == GasPad || hit.collider.gameObject == BreakPad)
                            {
                                for (int j = 0; j < sparks.Length; j++)
                                {
                                    sparks[j].SetActive(false);
                                }
                                power = 0;
                                brake = 0;
                                apply_brakes = false;
                                apply_gas = false;
                            }

                        }
                    }

                }
                // Pitch climbs 0.01 per frame up to about 1.41: from 1.0 that takes 41 frames. It
                // then falls 0.02 per frame while above 1. Both rates are per frame, so they
                // depend on frame rate.
                if (touchDown == true)
                {

                    if (carIdle_audio.pitch <= 1.4f)
                        carIdle_audio.pitch += 0.01f;
                }
                else if (touchDown == false)
                {
                    // The decay stops as soon as pitch is no longer above 1, so it settles just
                    // under 1. The zero clamp matters only for a negative pitch.
                    if (carIdle_audio.pitch > 1)
                        carIdle_audio.pitch -= 0.02f;
                    else if (carIdle_audio.pitch < 0.0f)
                        carIdle_audio.pitch = 0.0f;
                }
            }
            else
            {
                bool isTouched = false;
                // First pass: each touch is handled on its own, so in one frame different fingers
                // can press different pads.
                for (int i = 0; i < touchCount && isGameOver == false; i++)
                {
                    Touch touch = Input.GetTouch(i);
                    ray = hcamera.ScreenPointToRay(touch.position);
                    if (Physics.Raycast(ray, out hit))
                    {
                        // Gas, brake, joystick and gear act only on a touch's Began phase, so a
                        // finger that slides onto a pad does nothing here.
                        if (touch.phase == TouchPhase.Began)
                        {
                            if (hit.collider.gameObject == GasPad)
                            {
                                for (int j = 0; j < sparks.Length; j++)
                                {
                                    sparks[j].SetActive(true);
                                }
                                apply_gas = true;
                                apply_brakes = false;
                                touchDown = true;

                            }
                            if (hit.collider.gameObject == BreakPad)
                            {
                                for (int j = 0; j < sparks.Length; j++)
                                {
                                    sparks[j].SetActive(false);
                                }
                                GetComponent<AudioSource>().PlayOneShot(brakeSound);
                                apply_brakes = true;
                                apply_gas = false;
                            }
                            if (hit.collider.gameObject == joystick)
                            {
                                // isjoystickup flips on every joystick tap, whether or not an
                                // animation started.
                                if (isjoystickup == true)
                                {
                                    // Unlike the editor branch, this one has no kinematic check
                                    // and times the lift with a fixed 1.5 s Invoke instead of the
                                    // clip length.
                                    if (isliftUp == false)
                                    {
                                        hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyReverse;
                                        FolkLifter.GetComponent<Animation>().Play("lifterUp");
                                        transform.GetComponent<Rigidbody>().isKinematic = true;
                                        Invoke("LiftIsUp", 1.5f);
                                    }
                                }
                                else if (isliftUp == true)
                                {
                                    hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyForward;
                                    FolkLifter.GetComponent<Animation>().Play("lifterDown");
                                    transform.GetComponent<Rigidbody>().isKinematic = true;
                                    Invoke("LiftIsDown", 1.5f);
                                }

                                isjoystickup = !isjoystickup;
                            }
                            if (hit.collider.gameObject == GearPad)
                            {
                                if (isForwardGear)
                                {
                                    hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearReverse;
                                }
                                else
                                {
                                    hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearForward;
                                }
                                isForwardGear = !isForwardGear;
                            }
                        }
                        // Only an end over GasPad or BreakPad clears the pedals here. A finger
                        // that ends elsewhere is handled by the second pass.
                        if (touch.phase == TouchPhase.Ended)
                        {
                            if (hit.collider.gameObject == GasPad || hit.collider.gameObject == BreakPad)
                            {
                                for (int j = 0; j < sparks.Length; j++)
                                {
                                    sparks[j].SetActive(false);
                                }
                                power = 0;
                                brake = 0;
                                apply_brakes = false;
                                apply_gas = false;
                            }
                        }
                    }
                }
                // Second pass: touchDown becomes true if any current touch, in any phase, lies
                // over GasPad. This is what keeps gas held while a finger rests on it.
                touchDown = false;
                for (int i = 0; i < touchCount && isGameOver == false; i++)
                {
                    Touch touch = Input.GetTouch(i);
                    ray = hcamera.ScreenPointToRay(touch.position);

                    if (Physics.Raycast(ray, out hit))
                    {
                        if (hit.collider.gameObject == GasPad)
                        {
                            touchDown = true;
                            break;
                        }

                    }

                }

                // This block is skipped entirely while the idle source is not playing, for example
                // after SoundStop. Holding gas then no longer re-applies apply_gas.
                if (carIdle_audio.isPlaying == true)
                {

                    if (touchDown == true)
                    {
                        // Gas is re-applied only while pitch is at most 1.4. Above that, apply_gas
                        // keeps whatever value the Began or Ended handling left it.
                        if (carIdle_audio.pitch <= 1.4f)
                        {
                            carIdle_audio.pitch += 0.01f;

                            for (int j = 0; j < sparks.Length; j++)
                            {

                                sparks[j].SetActive(true);
                            }

                            apply_gas = true;
                            apply_brakes = false;
                        }

                    }
                    else if (touchDown == false && carIdle_audio.pitch >= 1)
                    {
                        // Runs only while pitch is still 1 or more. It clears gas and hides the
                        // sparks, but leaves apply_brakes as it was.
                        carIdle_audio.pitch -= 0.02f;
                        for (int j = 0; j < sparks.Length; j++)
                        {
                            sparks[j].SetActive(false);
                        }
                        power = 0;
                        brake = 0;
                        apply_gas = false;

                    }
                }
            }
            // Gas takes priority: if both flags were true, no brake would be applied in this
            // frame.
            if (apply_gas)
            {
                GasPad.transform.localRotation = Quaternion.Euler(30, 0, 0);
                if (isForwardGear == true)
                {
                    power = 0.6f; // Force the car to be move slightly when pressed
                }
                else
                {
                    power = -0.6f; // Force the car to be move slightly when pressed
                }
            }
            else if (apply_brakes)
            {
                // For example, a rigidbody mass of 1200 gives 600 brake torque on each of the four
                // main wheels.
                BreakPad.transform.localRotation = Quaternion.Euler(30, 0, 0);
                GetComponent<Rigidbody>().centerOfMass = Center_of_Mass_Break; // Change center of mass while apply break
                brake = GetComponent<Rigidbody>().mass * 0.5f; // make it automatic
            }
            // Scaling happens after the branch, so forward gas with enginePower 90 while touching
            // "rot" gives 0.6 × 90 = 54.
            power = power * enginePower;

            // Only the first two colliders steer. The steer value goes in unchanged, with no clamp
            // to maxSteer.
            GetCollider(0).steerAngle = steer;
            GetCollider(1).steerAngle = steer;

            // A positive brake cuts all motor torque for the frame. With no brake, all brake
            // torque is released.
            if (brake > 0)
            {
                GetCollider(0).brakeTorque = brake;
                GetCollider(1).brakeTorque = brake;
                GetCollider(2).brakeTorque = brake;
                GetCollider(3).brakeTorque = brake;

                GetCollider(0).motorTorque = 0;
                GetCollider(1).motorTorque = 0;
                GetCollider(2).motorTorque = 0;
                GetCollider(3).motorTorque = 0;
            }
            else
            {
                GetCollider(0).brakeTorque = 0;
                GetCollider(1).brakeTorque = 0;
                GetCollider(2).brakeTorque = 0;
                GetCollider(3).brakeTorque = 0;

                // Wheels 4 and 5, when present, get neither motor nor brake torque here; their rpm
                // only drives the visuals.
                GetCollider(2).motorTorque = power;
                GetCollider(3).motorTorque = power;
                if (isFourWheelDrive)
                {
                    GetCollider(0).motorTorque = power;
                    GetCollider(1).motorTorque = power;
                }
            }

            // With the "steering" pref at 0 (also the default when the key is missing), the disks
            // follow the colliders' steer angle. Otherwise they follow the accelerometer: a tilt
            // of 0.5 gives 10 degrees, whatever steer is.
            if (PlayerPrefs.GetInt("steering") == 0)
            {
                frdisks[0].localRotation = Quaternion.Euler(0, GetCollider(0).steerAngle, 0);
                frdisks[1].localRotation = Quaternion.Euler(0, GetCollider(1).steerAngle, 0);
            }
            else
            {
                frdisks[0].localRotation = Quaternion.Euler(0, Input.acceleration.x * 20f, 0);
                frdisks[1].localRotation = Quaternion.Euler(0, Input.acceleration.x * 20f, 0);
            }

            // rpm × 6 converts revolutions per minute to degrees per second (360 / 60). At 100 rpm
            // and 60 fps each frame turns 10 degrees.
            tyre[0].Rotate(GetCollider(0).rpm * 6f * Time.deltaTime, 0, 0);
            tyre[1].Rotate(GetCollider(1).rpm * 6f * Time.deltaTime, 0, 0);
            tyre[2].Rotate(GetCollider(2).rpm * 6f * Time.deltaTime, 0, 0);
            tyre[3].Rotate(GetCollider(3).rpm * 6f * Time.deltaTime, 0, 0);
            if (isGameHasMoreTires == true)
            {
                tyre[4].Rotate(GetCollider(4).rpm * 6f * Time.deltaTime, 0, 0);
                tyre[5].Rotate(GetCollider(5).rpm * 6f * Time.deltaTime, 0, 0);

            }
            // Re-enables collision handling once 0.5 s have passed since timeToCollide.
            if ((Time.timeSinceLevelLoad - timeToCollide) > 0.5f && isCollisionEnable == false)
            {
                isCollisionEnable = true;

            }

        }
    } // End Update

    /// <summary>
    /// Stops only the idle loop; one-shot brake sounds already playing continue.
    /// </summary>
    public void stopAllSounds()
    {
        carIdle_audio.Stop();
    }

    /// <summary>
    /// Looks up the component on each call, and Update calls it many times per frame. n must be a
    /// valid index into wheels.
    /// </summary>
    WheelCollider GetCollider(int n)
    {
        return wheels[n].gameObject.GetComponent<WheelCollider>();
    }

    /// <summary>
    /// Plays only the brake sound and a log line; no torque changes.
    /// </summary>
    public void ApplyBreaks()
    {
        Debug.Log(transform.name + " breaks");
        GetComponent<AudioSource>().PlayOneShot(brakeSound);

    }

    /// <summary>
    /// Clears the pedals and holds the four main wheels with 0.9 × mass brake torque, for example
    /// 900 for a mass of 1000. Update does not write torque while isPaused is true, so the hold
    /// lasts until the first Update after Pause(false).
    /// </summary>
    public void Pause(bool val)
    {
        isGameFinished = val;
        isPaused = val;
        power = 0;
        brake = 0;
        apply_brakes = false;
        apply_gas = false;
        GetCollider(0).brakeTorque = GetComponent<Rigidbody>().mass * 0.9f;
        GetCollider(1).brakeTorque = GetComponent<Rigidbody>().mass * 0.9f;
        GetCollider(2).brakeTorque = GetComponent<Rigidbody>().mass * 0.9f;
        GetCollider(3).brakeTorque = GetComponent<Rigidbody>().mass * 0.9f;

        GetCollider(0).motorTorque = 0;
        GetCollider(1).motorTorque = 0;
        GetCollider(2).motorTorque = 0;
        GetCollider(3).motorTorque = 0;
    }

    /// <summary>
    /// While true, Update skips all input and torque work.
    /// </summary>
    void SetGameOverWithCrash(bool val)
    {
        isGameOver = val;

    }

    /// <summary>
    /// Raises enginePower while touching a "rot" collider. OnCollisionExit sets 30 on leaving, so
    /// with overlapping "rot" colliders the first exit already drops it.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag == "rot")
        {
            enginePower = 90;
        }

    }

    void OnCollisionExit(Collision collision)
    {
        if (collision.collider.tag == "rot")
        {
            enginePower = 30;
        }
    }

    /// <summary>
    /// These three helpers look only at touch 0 and return false when no touch is present.
    /// </summary>
    bool isTouchDown()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                return true;
            }
        }
        return false;
    }

    bool isTouchMoved()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                return true;
            }
        }
        return false;
    }

    bool isTouchEnded()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                return true;
            }
        }
        return false;
    }
} // End CarController
