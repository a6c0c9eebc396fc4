/*
 * Calls leftCamActivate once per armed throw when a Player-tagged collider enters, then clears
 * cameraSwitch.
 */
using UnityEngine;

public class LCam : MonoBehaviour {

	public GameLogic gLogic;
	public Ballthrow movement;

	void OnTriggerEnter (Collider target)
	{
		if (target.tag == "Player" && gLogic.cameraSwitch)
		{
			movement.leftCamActivate();
			gLogic.cameraSwitch = false;
		}
	}
}
