/*
 * Moves SelectedAnimal up and forward each frame while a jump runs, and ends the jump after the
 * jump clip's length. The flag is static, so all instances share one jump state.
 */
using UnityEngine;
using System.Collections;

public class GamePlay : MonoBehaviour {
	public static bool isJumpStarted = false;
	public GameObject SelectedAnimal;

	public float jumpHeight;
	public float jumpForward;
	public static bool myjumpanimation = false;
	// Use this for initialization
	void Start () {
	
		isJumpStarted = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isJumpStarted) {
						SelectedAnimal.transform.Translate(SelectedAnimal.transform.up * Time.deltaTime * jumpHeight);
						SelectedAnimal.GetComponent<CharacterController>().Move(SelectedAnimal.transform.forward * jumpForward * Time.deltaTime);
		}
	}

	public void jump() {
				if (!isJumpStarted) {
						isJumpStarted = true;
						// The name of this object, not of SelectedAnimal, picks the case: "monkey"
						// and "Goat" use different cross-fade times, and in both the motion lasts
						// the clip's length.
						if (this.gameObject.name == "monkey") {

								SelectedAnimal.GetComponent<Animation>().CrossFade("jump", 0.3f);
								StartCoroutine (DelayAnimation (SelectedAnimal.GetComponent<Animation>()["jump"].length));


						} else if (this.gameObject.name == "Goat") {

								SelectedAnimal.GetComponent<Animation>().CrossFade("jump", 0.9f);
								StartCoroutine (DelayAnimation (SelectedAnimal.GetComponent<Animation>()["jump"].length));
						}
				}
		}
	
		IEnumerator DelayAnimation(float t)
		{
		yield return new WaitForSeconds(t);
				
		isJumpStarted = false;
		
						if (this.gameObject.name == "Goat") {
								// Plays on this object's Animation, not on SelectedAnimal's.
								this.GetComponent<Animation>().CrossFade ("idleBreathe", 0.3f);
						}
		
		
	}
}
