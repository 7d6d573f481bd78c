/*
 * Drives the level's dialog flow. Start freezes time behind a mission panel, with the pause
 * button, joystick and stunt button turned off, and Btn_Play releases them. Each Dia_ method shows
 * one result or pause panel, turns off input and the tunnel camera, and may show an ad. The isShow
 * flag lets only one of these methods act until a button handler sets it back to true. Static
 * flags in Rotation, TimeController and PoliceCameraViewDisable carry pause and steering state to
 * other scripts.
 */
using UnityEngine;

public class GameDialogs : MonoBehaviour
{

    public GameObject ENV;
    private Ray ray;
    private RaycastHit hit;
    public GameObject success;
    public GameObject failed;
    public GameObject timesup;
    public GameObject gameover;
    public GameObject paused;
    public GameObject innercambtn;
    public GameObject sidecambtn;
    public GameObject prisonVan;
    public GameObject gearpad;
    public GameObject breakpad;
    public GameObject racepad;
    public GameObject lifterControl;
    public TextMesh timesuccess;
    public TextMesh timefail;
    public GameObject btn_Paused;
    public AudioClip levelcomplete;
    public AudioClip levelfail;
    private AudioClip gamePlaySound;
    private AudioClip btnPressed;
    public GameObject tunnelCamera;
    public GameObject MissionStatement;
    public GameObject timeBar;
    public GameObject levelNoText;

    public GameObject cameraFollow;

    /// <summary>
    /// Static, so its value survives scene reloads; Btn_Restart flips it on every restart.
    /// </summary>
    static public bool gameinads = true;

    bool isLevelFailed = false;
    /// <summary>
    /// Gate for the Dia_ methods: each one sets it false after acting, so a later dialog call is
    /// ignored until Btn_Main, Btn_Restart, Btn_Next or Btn_Resume sets it true again.
    /// </summary>
    public bool isShow = true;
    public GameObject innerCamera;

    void Awake()
    {

        ENV.SetActive(true);
    }

    void Start()
    {
        isShow = true;
        Rotation.canSteer = true;
        // Replaces any inspector value with the object at this hierarchy path. If the path is
        // missing from the scene, the later SetActive calls on btn_Paused throw a
        // NullReferenceException.
        btn_Paused = GameObject.Find("ForkLifterControls/PauseButton");

        levelcomplete = Resources.Load<AudioClip>("Sounds/LevelComplete");
        levelfail = Resources.Load<AudioClip>("Sounds/LEVEL FAIL");
        gamePlaySound = Resources.Load<AudioClip>("Sounds/GP");
        btnPressed = Resources.Load<AudioClip>("Sounds/collides");

        // Time stays frozen until Btn_Play sets timeScale to 1, and timers that run on scaled
        // time, such as Invoke, wait until then.
        Time.timeScale = 0;
        levelNoText.SetActive(false);
        timeBar.SetActive(false);
        TimeController.isGamePaused = true;
        MissionStatement.SetActive(true);
        btn_Paused.SetActive(false);

        GameObject.FindWithTag("joystick").GetComponent<EasyJoystick>().enabled = false;
        GameObject.FindWithTag("stuntButton").GetComponent<EasyButton>().enabled = false;

    }

    void Update()
    {
        // Escape pauses only after the police camera intro has ended and while time runs, so it
        // does nothing behind the mission panel or a frozen result dialog.
        if (PoliceCameraViewDisable.isCamera)
        {
            if (Input.GetKeyDown(KeyCode.Escape) && Time.timeScale != 0)
            {

                Dia_Paused(true);
                Debug.Log("Escape");
            }
        }
    }
    public void ShowAdd()
    {
        // Every Dia_ caller hides the pause button through here; the ad itself is shown only on
        // Android and iOS players.
        btn_Paused.SetActive(false);

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            UnityEngine.Advertisements.Advertisement.Show();
        }
    }
    public void Dia_Success()
    {
        if (isShow)
        {

            TimeController.isGamePaused = true;
            btn_Paused.SetActive(false);

            GameObject.FindWithTag("joystick").GetComponent<EasyJoystick>().enabled = false;
            GameObject.FindWithTag("stuntButton").GetComponent<EasyButton>().enabled = false;

            tunnelCamera.SetActive(false);
            success.SetActive(true);
            // Time keeps running for one second with the success panel over live play; stopper
            // then freezes time and hides the two timer texts. Invoke uses scaled time, so this
            // delay elapses only while timeScale is above zero.
            Invoke("stopper", 1f);
            ShowAdd();

            // Keeps the highest finished scene index. Finishing scene 3 with LevelOpen at 2 stores
            // 3, while replaying scene 1 leaves it at 2.
            if (PlayerPrefs.GetInt("LevelOpen") < Application.loadedLevel)
            {
                PlayerPrefs.SetInt("LevelOpen", Application.loadedLevel);
            }

            isShow = false;
        }
    }
    void stopper()
    {
        Time.timeScale = 0;
        DisableVehControls(false);


    }

    public void Dia_Failed()
    {
        if (isShow)
        {
            GameObject.FindWithTag("joystick").GetComponent<EasyJoystick>().enabled = false;
            GameObject.FindWithTag("stuntButton").GetComponent<EasyButton>().enabled = false;

            tunnelCamera.SetActive(false);
            ShowAdd();

            Rotation.canSteer = false;
            Time.timeScale = 0;
            TimeController.isGamePaused = true;
            failed.SetActive(true);
            DisableVehControls(false);

            isLevelFailed = true;
            btn_Paused.SetActive(false);
            
                isShow = false;
        }
    }

    /// <summary>
    /// With pause true it freezes time and shows the pause panel. With pause false it hides the
    /// panel, allows steering and shows the timer texts, but leaves time and the input controls to
    /// the caller. Either way it needs isShow true and leaves it false.
    /// </summary>
    public void Dia_Paused(bool pause)
    {
        if (isShow)
        {
            if (pause)
            {
                ShowAdd();
                Time.timeScale = 0;
            }


            TimeController.isGamePaused = pause;
            Debug.Log("pause");
            Rotation.canSteer = !pause;
            paused.SetActive(pause);
            GameObject.FindWithTag("joystick").GetComponent<EasyJoystick>().enabled = false;
            GameObject.FindWithTag("stuntButton").GetComponent<EasyButton>().enabled = false;

            tunnelCamera.SetActive(false);
            DisableVehControls(!pause);
            GetComponent<AudioSource>().PlayOneShot(btnPressed);
            btn_Paused.SetActive(false);
            isShow = false;
        }
    }

    public void Dia_GameOver()
    {
        if (isShow)
        {
            GameObject.FindWithTag("joystick").GetComponent<EasyJoystick>().enabled = false;
            GameObject.FindWithTag("stuntButton").GetComponent<EasyButton>().enabled = false;

            tunnelCamera.SetActive(false);
            TimeController.isGamePaused = true;
            gameover.SetActive(true);
            DisableVehControls(false);
            btn_Paused.SetActive(false);

            ShowAdd();
            isShow = false;



        }
    }

    public void Dia_TimesUp()
    {
        if (isShow)
        {

            GameObject.FindWithTag("joystick").GetComponent<EasyJoystick>().enabled = false;
            GameObject.FindWithTag("stuntButton").GetComponent<EasyButton>().enabled = false;

            Time.timeScale = 0;
            TimeController.isGamePaused = true;
            timesup.SetActive(true);
            tunnelCamera.SetActive(false);
            DisableVehControls(false);
            btn_Paused.SetActive(false);

            ShowAdd();
            isShow = false;
        }

    }

    /// <summary>
    /// Despite the name, show true makes the timefail and timesuccess texts visible, and false
    /// hides them.
    /// </summary>
    public void DisableVehControls(bool show)
    {

        timefail.gameObject.SetActive(show);
        timesuccess.gameObject.SetActive(show);

    }

    public void InnerCamActive()
    {
        if (innerCamera.activeSelf)
        {

            innerCamera.SetActive(false);
        }
        else
        {
            innerCamera.SetActive(true);
        }
    }

    public void Rotate_Camera()
    {


        // Turns 180 degrees about the local Y axis, so two calls restore the original heading.
        cameraFollow.transform.Rotate(0, 180, 0);
      
    }

    //################ BUTTONS EVENTS ############################

    public void Btn_Main()
    {
        isShow = true;
        Debug.Log("Main Clicked");

        // The method carries on after this call, so the static camera flag below is still cleared.
        Application.LoadLevel(0);
        PoliceCameraViewDisable.isCamera = false;



    }

    /// <summary>
    /// Undoes the frozen state set up in Start: time runs, the mission panel closes, and the timer
    /// bar, pause button, joystick and stunt button come on.
    /// </summary>
    public void Btn_Play()
    {
        Time.timeScale = 1;
        TimeController.isGamePaused = false;
        levelNoText.SetActive(true);
        MissionStatement.SetActive(false);
        timeBar.SetActive(true);
        btn_Paused.SetActive(true);
        GameObject.FindWithTag("joystick").GetComponent<EasyJoystick>().enabled = true;
        GameObject.FindWithTag("stuntButton").GetComponent<EasyButton>().enabled = true;

    }

    public void Btn_Restart()
    {
        // Alternates the static flag on each restart, so successive restarts see it as true,
        // false, true and so on.
        if (gameinads)
        {
            Debug.Log("hyzap");
            gameinads = false;
        }
        else
        {
            gameinads = true;
        }
        isShow = true;

        // Cleared before the reload so that Escape cannot pause until the reloaded scene's police
        // camera intro sets it again.
        PoliceCameraViewDisable.isCamera = false;
        Application.LoadLevel(Application.loadedLevel);
        GetComponent<AudioSource>().PlayOneShot(btnPressed);
        Rotation.canSteer = false;


    }

    public void Btn_Next()
    {
        isShow = true;
        Application.LoadLevel(Application.loadedLevel + 1);
        GetComponent<AudioSource>().PlayOneShot(btnPressed);
        PoliceCameraViewDisable.isCamera = false;
    }

    public void Btn_Resume()
    {
        
        // isShow must be true before Dia_Paused(false), or that call does nothing. The call sets
        // it false again, so it is restored right after.
        isShow = true;
        Dia_Paused(false);
        isShow = true;
        GetComponent<AudioSource>().PlayOneShot(btnPressed);
        // Dia_Paused(false) leaves time frozen and input off, so the remaining resume steps are
        // done here.
        TimeController.isGamePaused = false;
        Time.timeScale = 1;
        btn_Paused.SetActive(true);
        GameObject.FindWithTag("joystick").GetComponent<EasyJoystick>().enabled = true;

        GameObject.FindWithTag("stuntButton").GetComponent<EasyButton>().enabled = true;

    }

}
