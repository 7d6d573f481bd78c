/*
 * Blinks turn indicators from the steer value of the CarController on this object, checked every
 * 0.1 seconds, and switches the turn prompt texts when the vehicle enters named triggers. Negative
 * steer drives indicator[1], positive steer drives indicator[0], and zero turns both off.
 */
using UnityEngine;

public class indicatorControl : MonoBehaviour {
	public bool isleftIndicate = true;
	public	bool isrightIndicate = true;
	public GameObject[] indicator;
	public TextMesh turnLeft;
	public TextMesh turnRight;
	public TextMesh turnLefts;
	public TextMesh turnLeftss;

	// Use this for initialization
	void Start () {

		InvokeRepeating ("indicatorController", 0f, 0.1f);
	}

	// Update is called once per frame
	void Update () {
	
	}

	void indicatorController()
	{
		// Each branch first turns the opposite lamp off, so only one lamp is lit at a time.
		// indicator needs at least two entries.
		if (GetComponent<CarController> ().steer < 0) {
		
			indicator [0].SetActive (false);
			rightIndicator();
		}
		else if(GetComponent<CarController> ().steer==0)
		{
			indicator[0].SetActive(false);
			indicator[1].SetActive(false);

		}
		else if(GetComponent<CarController> ().steer>0){
	
			indicator[1].SetActive(false);
			leftIndicator();
		}

	}
	/// <summary>
	/// LeftOn clears the flag and LeftOff sets it, so each tick while steering the same way picks
	/// the other one and the lamp alternates on and off.
	/// </summary>
	void leftIndicator()
	{
		if (isleftIndicate) {
			InvokeRepeating("LeftOn",0.0f,0.0f);
			
		}
		else if(!isleftIndicate){
			InvokeRepeating("LeftOff",0.0f,0.0f);
			
		}
	}
	void LeftOn()
	{
		indicator[0].SetActive(true);
		isleftIndicate = false;
	}
	void LeftOff()
	{
		indicator[0].SetActive(false);
		isleftIndicate = true;
	}

	//####################### Right Indicator ################


	void rightIndicator()
	{
		// Same alternation for indicator[1], driven by isrightIndicate.
		if (isrightIndicate) {
			InvokeRepeating("RightOn",0.0f,0.0f);
			
		}
		else if(!isrightIndicate){
			InvokeRepeating("RightOff",0.0f,0.0f);
			
		}
	}
	void RightOn()
	{
		indicator[1].SetActive(true);
		isrightIndicate = false;
	}
	void RightOff()
	{
		indicator[1].SetActive(false);
		isrightIndicate = true;
	}
	 void OnTriggerEnter(Collider col) {
		// Matches exact collider names. TurnLeft and TurnRight swap only the first two prompts;
		// TurnLefts and TurnLeftss each show one of the last two prompts and hide the other three.
		if (col.name=="TurnLeft") {
			
			turnRight.gameObject.SetActive(false);
			turnLeft.gameObject.SetActive(true);
		}
		if (col.name=="TurnRight") {
			turnLeft.gameObject.SetActive(false);
			turnRight.gameObject.SetActive(true);
			
		}
		if (col.name=="TurnLefts") {
			turnLeft.gameObject.SetActive(false);
			turnRight.gameObject.SetActive(false);
			turnLeftss.gameObject.SetActive(false);
			turnLefts.gameObject.SetActive(true);
			
		}
		if (col.name=="TurnLeftss") {
			turnLeft.gameObject.SetActive(false);
			turnRight.gameObject.SetActive(false);
			turnLeftss.gameObject.SetActive(true);
			turnLefts.gameObject.SetActive(false);
		}

			
	
		
	}
}
