/*
 * Calls rightCamActivate when a Player-tagged collider enters while cameraSwitch is set, then
 * clears the flag.
 */
using UnityEngine;

public class RCam : MonoBehaviour {

	public GameLogic gLogic;
	public Ballthrow movement;

	void OnTriggerEnter (Collider target)
	{
		if (target.tag == "Player" && gLogic.cameraSwitch)
		{
			movement.rightCamActivate();
			gLogic.cameraSwitch = false;
		}
	}
}
