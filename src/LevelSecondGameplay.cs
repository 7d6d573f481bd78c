/*
 * Uses the same jump scheme as GamePlay, with one jumpSpeed for both rise and forward travel and a
 * static flag shared by all instances.
 */
using UnityEngine;
using System.Collections;

public class LevelSecondGameplay : MonoBehaviour {
	public static bool isJumpStarted = false;
	public GameObject SelectedAnimal;
	public float jumpSpeed;
	public static bool myjumpanimation = false;
	// Use this for initialization
	void Start () {
	
		isJumpStarted = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isJumpStarted) {
			SelectedAnimal.transform.Translate(SelectedAnimal.transform.up* Time.deltaTime* jumpSpeed);
			SelectedAnimal.GetComponent<CharacterController>().Move(SelectedAnimal.transform.forward*jumpSpeed*Time.deltaTime);
		}
	}
	
	public void jump()
	{
		if(!isJumpStarted)
		{
			isJumpStarted=true;
			       SelectedAnimal.GetComponent<Animation>().CrossFade("Jump",0.3f);
				StartCoroutine(DelayAnimation(SelectedAnimal.GetComponent<Animation>()["Jump"].length));
				        
		}
			 
	}
	
	IEnumerator DelayAnimation(float t)
	{
		// Motion stops 0.8 seconds before the clip ends, so a 2-second Jump clip moves the animal
		// for 1.2 seconds; the character controller is then enabled again.
		yield return new WaitForSeconds(t-0.8f);
		isJumpStarted=false;
		SelectedAnimal.GetComponent<CharacterController>().enabled=true;
	}
}
