/*
 * Calls hundred1CamActivate when a Player-tagged collider enters while cameraSwitch is set, then
 * clears the flag.
 */
using UnityEngine;

public class hundredCamA : MonoBehaviour {

	public GameLogic gLogic;
	public Ballthrow movement;

	void OnTriggerEnter (Collider target)
	{
		if (target.tag == "Player" && gLogic.cameraSwitch)
		{
			movement.hundred1CamActivate();
			gLogic.cameraSwitch = false;
		}
	}
}
