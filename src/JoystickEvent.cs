/*
 * Plays the Animal's walk and idle animations from the joystick named "Move_Turn_Joystick",
 * ignoring it while GamePlay.isJumpStarted is set. Handlers are subscribed in OnEnable and removed
 * in OnDisable and OnDestroy.
 */
using UnityEngine;

public class JoystickEvent : MonoBehaviour {

	public GameObject Animal;

	void Update () {

	}
		
	void OnEnable(){
		EasyJoystick.On_JoystickMove += On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
	}

	void OnDisable(){
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
	}

	void OnDestroy(){
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
	}

	void On_JoystickMoveEnd (MovingJoystick move){
		// Only an Animal named "Goat" returns to idleBreathe on release.
		if (Animal.gameObject.name == "Goat" && !GamePlay.isJumpStarted && move.joystickName == "Move_Turn_Joystick") {
			Animal.GetComponent<Animation> ().CrossFade ("idleBreathe", 0.3f);
		}
	}

	void On_JoystickMove(MovingJoystick move){
		if (!GamePlay.isJumpStarted && move.joystickName == "Move_Turn_Joystick")
		{
			// A downward stick (negative y) plays walk backwards at speed -1. Zero or up plays it
			// forward.
			if(move.joystickAxis.y < 0)
			{
				Animal.GetComponent<Animation> () ["walk"].speed = -1;
			}
			else
			{
				Animal.GetComponent<Animation> () ["walk"].speed = 1;
			}
			// Walk speed is still set while myjumpanimation is true, but the crossfade is skipped.
			if (!GamePlay.myjumpanimation) {
				Animal.GetComponent<Animation> ().CrossFade ("walk", 0.3f);
			}

		}
	}
}
