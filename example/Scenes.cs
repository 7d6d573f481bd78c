// The scenes, as the host builds them: for each build index the objects that the scene holds,
// with every field that the scripts read set. Screen points are for the 800 x 480 screen.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Builders only run when Host.Load picks their index. Indexes 2 to 4 are animal levels that
    /// differ in the animal's name and its jump script. Indexes 5 and 6 are the van level, with 120
    /// and 150 seconds.
    /// </summary>
    public static void Register()
    {
        Host.Register(0, MainMenu);
        Host.Register(1, Selection);
        // AnimalLevel calls this lambda after Level has built the camera and controls, so the jump
        // script is added to an animal that is already in a complete scene.
        Host.Register(2, () => AnimalLevel("Goat", animal =>
        {
            var script = animal.AddComponent<GamePlay>();
            script.SelectedAnimal = animal;
            script.jumpHeight = 3;
            script.jumpForward = 4;
        }));
        Host.Register(3, () => AnimalLevel("monkey", animal =>
        {
            var script = animal.AddComponent<LevelSecondGameplay>();
            script.SelectedAnimal = animal;
            script.jumpSpeed = 3;
        }));
        Host.Register(4, () => AnimalLevel("Goat", animal =>
        {
            var script = animal.AddComponent<LevelThreeGamePlay>();
            script.SelectedAnimal = animal;
            script.jumpSpeed = 3;
        }));
        Host.Register(5, () => VanLevel(120));
        Host.Register(6, () => VanLevel(150));
    }

    /// <summary>
    /// A parent only places the object in the hierarchy. Transform.position is a world position
    /// here, so the parent's position does not move the child. SetActive(false) during a build
    /// sends no OnDisable, because Host.Toggle does nothing while building.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.parent = parent.transform;
        if (!active) g.SetActive(false);
        return g;
    }

    /// <summary>
    /// The Collider lets Raycast and the trigger and collision commands use the object. z places it
    /// along the forward axis; for example, Goal sits 40 units ahead of the start.
    /// </summary>
    static GameObject Box(string name, GameObject parent = null, string tag = "Untagged", bool active = true, float z = 0)
    {
        GameObject g = Obj(name, parent, tag, active);
        g.AddComponent<Collider>();
        g.transform.position = new Vector3(0, 0, z);
        return g;
    }

    /// <summary>
    /// An existing Animation is reused, so calling Clips twice on one object adds to the same clip
    /// list, as AnimalLevel does. Every clip in one call gets the same length in seconds.
    /// </summary>
    static GameObject Clips(GameObject g, float length, params string[] clips)
    {
        Animation animation = g.GetComponent<Animation>() ?? g.AddComponent<Animation>();
        foreach (string clip in clips) animation.AddClip(clip, length);
        return g;
    }

    static GameObject[] Parts(GameObject parent, params string[] names) => names.Select(n => Obj(n, parent)).ToArray();
    static Transform[] Transforms(GameObject parent, params string[] names) => Parts(parent, names).Select(g => g.transform).ToArray();
    /// <summary>
    /// The sign starts inactive and holds only a TextMesh.
    /// </summary>
    static TextMesh Sign(string name) => Obj(name, active: false).AddComponent<TextMesh>();

    /// <summary>A pad seen by the controls camera (at x 1000) at screen point x, y: 48 pixels a unit.</summary>
    static GameObject Pad(string name, float x, float y, float size = 1)
    {
        GameObject g = Box(name);
        // Screen point 400, 240 maps to x 1000, y 0, straight in front of ControlsCamera at z -10.
        // For GasPad at 730, 150: x = 1000 + 330/48 = 1006.875 and y = -90/48 = -1.875.
        g.transform.position = new Vector3(1000 + (x - 400) / 48f, (y - 240) / 48f, 0);
        // Size is in world units, so the default of 1 covers 48 pixels and the steering wheel's 2
        // covers 96.
        g.GetComponent<Collider>().size = new Vector3(size, size, 1);
        g.AddComponent<SpriteRenderer>();
        return g;
    }

    /// <summary>
    /// The AudioClip is an empty object that carries only a name.
    /// </summary>
    static void MainMenu()
    {
        GameObject menu = Obj("MainMenu");
        menu.AddComponent<AudioSource>();
        menu.AddComponent<mainmenu>().btnPressed = new AudioClip { name = "Sounds/click" };
    }

    /// <summary>
    /// Each of the five level buttons gets Label and Lock children, so Lookup can reach them by
    /// paths such as "Level3/Level3Lock".
    /// </summary>
    static void Selection()
    {
        GameObject g = Obj("LevelSelection");
        g.AddComponent<AudioSource>();
        var selection = g.AddComponent<LevelSelection>();
        selection.bsound = new AudioClip { name = "Sounds/click" };
        selection.backBtn = Obj("Back");
        selection.loading = Obj("Loading", active: false);
        selection.levels = Obj("Levels");
        for (int i = 1; i <= 5; i++)
        {
            GameObject button = Obj("Level" + i, selection.levels);
            Obj("Level" + i + "Label", button);
            Obj("Level" + i + "Lock", button);
        }
    }

    /// <summary>What every level holds: camera and dialogs, timer, police intro, joystick, stunt button, pause, controls camera.</summary>
    static GameDialogs Level(float levelTime, Transform followed, float distance, float height)
    {
        // The tag MainCamera is the one Camera.main looks for. TimeController reaches GameDialogs
        // through Camera.main.
        GameObject cam = Obj("MainCamera", tag: "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioSource>();
        var dialogs = cam.AddComponent<GameDialogs>();
        var follow = cam.AddComponent<SmoothFollow>();
        follow.target = followed;
        follow.distance = distance;
        follow.height = height;
        // The dialogs and ENV start inactive, and the scripts show them with SetActive.
        dialogs.ENV = Obj("ENV", active: false);
        dialogs.success = Obj("Success", active: false);
        dialogs.failed = Obj("Failed", active: false);
        dialogs.timesup = Obj("TimesUp", active: false);
        dialogs.gameover = Obj("GameOver", active: false);
        dialogs.paused = Obj("Paused", active: false);
        dialogs.MissionStatement = Obj("MissionStatement", active: false);
        dialogs.innercambtn = Obj("InnerCamButton");
        dialogs.sidecambtn = Obj("SideCamButton");
        dialogs.tunnelCamera = Obj("TunnelCamera");
        dialogs.timeBar = Obj("TimeBar");
        dialogs.levelNoText = Obj("LevelNo");
        dialogs.cameraFollow = Obj("CameraFollow");
        dialogs.innerCamera = Obj("InnerCamera", active: false);
        dialogs.timesuccess = Obj("TimeSuccess").AddComponent<TextMesh>();
        dialogs.timefail = Obj("TimeFail").AddComponent<TextMesh>();

        GameObject timer = Obj("TimeController");
        timer.AddComponent<TextMesh>();
        // The time limit comes from the caller: 90 seconds for the animal levels, 120 or 150 for
        // the van.
        timer.AddComponent<TimeController>().levelTime = levelTime;
        var police = Obj("PoliceView").AddComponent<PoliceCameraViewDisable>();
        police.MainCamera = cam.GetComponent<Camera>();
        police.PoliceFollowCamera = Obj("PoliceCamera").AddComponent<Camera>();

        // With EasyJoystick's default radius of 80, the joystick circle spans pixels 20 to 180 on
        // both axes.
        Obj("Move_Turn_Joystick", tag: "joystick").AddComponent<EasyJoystick>().center = new Vector2(100, 100);
        var stunt = Obj("StuntButton", tag: "stuntButton").AddComponent<EasyButton>();
        // Pressing within 50 pixels of 700, 380 sends "jump" to the receiver. Only AnimalLevel
        // sets the receiver, so in the van levels it stays null and the button sends nothing.
        stunt.center = new Vector2(700, 380);
        stunt.receiverMethod = "jump";
        // The pause button is reachable as "ForkLifterControls/PauseButton".
        Obj("PauseButton", Obj("ForkLifterControls"));
        // The tag is spelled "controllsCamera" as it stands. The position matches Pad's mapping,
        // 10 units behind the pad plane at x 1000.
        GameObject controls = Obj("ControlsCamera", tag: "controllsCamera");
        controls.transform.position = new Vector3(1000, 0, -10);
        controls.AddComponent<Camera>();
        controls.AddComponent<AudioSource>();
        return dialogs;
    }

    /// <summary>
    /// The animal is made first so that Level's SmoothFollow can target it. The stunt button is
    /// wired last, because its Lookup needs the StuntButton object that Level creates.
    /// </summary>
    static void AnimalLevel(string animalName, Action<GameObject> addJumpScript)
    {
        GameObject animal = Obj(animalName);
        // Both spellings of the jump clip get 2 seconds; walk and idleBreathe get 1 second.
        Clips(animal, 2, "jump", "Jump");
        Clips(animal, 1, "walk", "idleBreathe");
        animal.AddComponent<CharacterController>();
        Level(90, animal.transform, 6, 3);
        addJumpScript(animal);
        animal.AddComponent<JoystickEvent>().Animal = animal;
        Host.Lookup("StuntButton").GetComponent<EasyButton>().receiver = animal;

        Box("Goal", z: 40).AddComponent<AnimalDetection>().target = 1;
        GameObject path = Obj("Path");
        path.AddComponent<PathShow>();
        // The four path points are placed 10 units apart, at z 10 to 40, toward the goal.
        for (int i = 1; i <= 4; i++) Obj("Point" + i, path).transform.position = new Vector3(0, 0, i * 10);
    }

    /// <summary>
    /// Level runs first because the Lookups of ControlsCamera and TimeController below need those
    /// objects to exist.
    /// </summary>
    static void VanLevel(float levelTime)
    {
        GameObject van = Obj("Van");
        Level(levelTime, van.transform, 5.08f, 2.5f);
        van.AddComponent<Rigidbody>().mass = 2000;
        van.AddComponent<AudioSource>();
        var car = van.AddComponent<CarController>();
        car.wheels = Transforms(van, "WheelFL", "WheelFR", "WheelRL", "WheelRR");
        // Every wheel child gets its own WheelCollider.
        foreach (Transform wheel in car.wheels) wheel.gameObject.AddComponent<WheelCollider>();
        car.frdisks = Transforms(van, "DiskFL", "DiskFR");
        car.tyre = Transforms(van, "TyreFL", "TyreFR", "TyreRL", "TyreRR");
        car.sparks = Parts(van, "Spark1", "Spark2");
        car.enginePower = 30;
        car.hcamera = Host.Lookup("ControlsCamera").GetComponent<Camera>();
        // By Pad's mapping, GasPad lands at 1006.875, -1.875 and GearPad at 1006.875, -3.75.
        car.GasPad = Pad("GasPad", 730, 150);
        car.GearPad = Pad("GearPad", 730, 60);
        car.BreakPad = Pad("BrakePad", 620, 100);
        car.joystick = Pad("LiftPad", 520, 100);
        car.gearForward = new Sprite { name = "gearForward" };
        car.gearReverse = new Sprite { name = "gearReverse" };
        car.joyForward = new Sprite { name = "joyForward" };
        car.joyReverse = new Sprite { name = "joyReverse" };
        // The fork lift is a child of the van and has lifterUp and lifterDown clips of 1.5
        // seconds.
        car.FolkLifter = Clips(Obj("ForkLift", van), 1.5f, "lifterUp", "lifterDown");
        car.timeTextMesh = Host.Lookup("TimeController");
        // Rotation reads hcamera from the van's CarController in Update, so the CarController
        // added above must stay on the same object.
        van.AddComponent<Rotation>().wheel = Pad("SteeringWheel", 260, 110, 2);

        var indicators = van.AddComponent<indicatorControl>();
        indicators.indicator = new[] { Obj("Indicator0", van, active: false), Obj("Indicator1", van, active: false) };
        indicators.turnLeft = Sign("SignLeft");
        indicators.turnRight = Sign("SignRight");
        indicators.turnLefts = Sign("SignLefts");
        indicators.turnLeftss = Sign("SignLeftss");
        // The four turn boxes carry no tag; only Ramp is tagged, as "rot".
        foreach (string turn in new[] { "TurnLeft", "TurnRight", "TurnLefts", "TurnLeftss" }) Box(turn);
        Box("Ramp", tag: "rot");

        var detection = van.AddComponent<Detection>();
        // The barriers are standalone objects, each with one up clip and one down clip.
        detection.Barrior = Clips(Obj("Barrier"), 1, "BarriorUP", "BarriorDown");
        detection.BostalJailBarrior = Clips(Obj("Jail1Barrier"), 1, "Jail1BrriorUp", "Jail1BrriorDown");
        detection.CentralJailBarrior = Clips(Obj("Jail2Barrier"), 1, "Jail2BrriorUp", "Jail2BrriorDown");
        detection.body = Box("Body", van);
        detection.frontside = Box("Front", van);
        detection.leftside = Box("Left", van);
        detection.rightside = Box("Right", van);
        // These zones are found by their tags: BarriorEmptyObject, Jail1BarriorEmptyObject and
        // Jail2BarriorEmptyObject.
        Box("BarrierZone", tag: "BarriorEmptyObject");
        Box("Jail1Zone", tag: "Jail1BarriorEmptyObject");
        Box("Jail2Zone", tag: "Jail2BarriorEmptyObject");

        // Both the prisoner's walking script and the parking script receive these same door and
        // slide objects.
        GameObject left = Clips(Obj("LeftDoor", van), 1, "prisonVanDoorleftOpenAnim", "prisonVanDoorleftCloseAnim");
        GameObject right = Clips(Obj("RightDoor", van), 1, "prisonVanDoorRightOpenAnim", "prisonVanDoorRightCloseAnim");
        GameObject slide = Clips(Obj("VanSlide", van), 1, "prisonVanSlideOpenAnim", "prisonVanSlideCloseAnim");
        GameObject prisoner = Obj("Prisoner");
        prisoner.AddComponent<CharacterController>();
        var walk = prisoner.AddComponent<characterControllerParking>();
        walk.vanObj = van;
        walk.leftDoorPrisonVan = left;
        walk.RightDoorPrisonVan = right;
        walk.PrisonVanSlide = slide;

        var parking = van.AddComponent<ParrallelParking>();
        parking.carObj = van;
        parking.person = prisoner;
        parking.joystick = prisoner;
        parking.referance = Obj("PrisonerStart");
        // The first parking box is active at z 40. The second starts inactive at z 80, as does
        // PrisonerZone2.
        parking.parkingObj1 = Box("Parking1", z: 40);
        parking.parkingObj = Box("Parking2", active: false, z: 80);
        parking.characterParking = Box("PrisonerZone1", tag: "characterParking");
        parking.characterParking1 = Box("PrisonerZone2", tag: "characterParking1", active: false);
        parking.leftDoorPrisonVan = left;
        parking.RightDoorPrisonVan = right;
        parking.PrisonVanSlide = slide;
        parking.DirectionalArrow = Obj("Arrow").transform;
    }
}
