using UnityEngine;

public class ballTrigger : MonoBehaviour
{
	public Ballthrow ballThrow; //gets the ball thrower script
	public GameLogic gLogic; //gets the logic script

	void OnTriggerEnter(Collider target) {//sets the first trigger on enter, and starts the timer for the 2 second rule
		if (target.tag == ("Player")){//if it collides with player
			// Called on every entry, so a ball that leaves and comes back calls twoSecondRule
			// again.
			gLogic.twoSecondRule ();//start the countdown
		}
	}

	void OnTriggerStay(Collider target) {//after the ball hits the trigger this puts the ball in play back into the target zone after leaving the target zone
		if (target.tag == ("Player")){//if it collides with player
			// Stay runs each physics step while inside, so this sets the flag true again whenever
			// the ball comes back after an exit.
			ballThrow.intheZone =true; //determines the Touchzone script to allow the toughing back in the trigger zone.
		}
	}

	void OnTriggerExit(Collider target) {//when the ball is in play and leaves the trigger zone
		if (target.tag == ("Player")){//if the trigger hits the player
			ballThrow.intheZone = false;//no touching back into the Ballthrow script
		}
	}
}
