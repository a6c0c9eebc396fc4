/*
 * Calls fourtyCamActivate when a Player-tagged collider enters while cameraSwitch is set, then
 * clears the flag.
 */
using UnityEngine;

public class fourtyCam : MonoBehaviour {

	public GameLogic gLogic;
	public Ballthrow movement;

	void OnTriggerEnter (Collider target)
	{
		if (target.tag == "Player" && gLogic.cameraSwitch)
		{
			movement.fourtyCamActivate();
			gLogic.cameraSwitch = false;
		}
	}
}
