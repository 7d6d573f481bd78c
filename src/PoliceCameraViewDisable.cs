/*
 * Shows the police follow camera for 3.5 seconds with steering blocked, then hides it, lets
 * steering resume and sets isCamera, which GameDialogs checks before Escape can pause.
 */
using UnityEngine;

public class PoliceCameraViewDisable : MonoBehaviour {

	public static bool isCamera = false;
	public Camera PoliceFollowCamera;
	public Camera MainCamera;
	public GameObject Person;
	public GameObject Police;
	// Use this for initialization
	void Start () {
		isCamera = false;

		// Invoke counts scaled time, so this delay does not advance while GameDialogs holds
		// timeScale at 0.
		Invoke ("DisablePoliceFollowCamera", 3.5f );
		Rotation.canSteer = false;
	}
	
	// Update is called once per frame
	void Update () {

	}

	void DisablePoliceFollowCamera(){
		PoliceFollowCamera.gameObject.SetActive (false);
		isCamera = true;
		Rotation.canSteer = true;
	}
}
