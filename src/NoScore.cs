using UnityEngine;

public class NoScore : MonoBehaviour {
	
	public GameLogic gLogic;//add access to GameLogic
	
	void OnTriggerEnter(Collider target) {//when the trigger is entered
		// Runs on every entry by a Player-tagged collider, so noScore is called again.
		if (target.tag == ("Player")){//if the object of the post is the player
			gLogic.noScore ();//add the score
		}
	}
}
