/*
 * Calls fiftyCamActivate when a Player-tagged collider enters while cameraSwitch is set, then
 * clears the flag.
 */
using UnityEngine;

public class fiftyCam : MonoBehaviour {

	public GameLogic gLogic;
	public Ballthrow movement;

	void OnTriggerEnter (Collider target)
	{
		if (target.tag == "Player" && gLogic.cameraSwitch)
		{
			movement.fiftyCamActivate();
			gLogic.cameraSwitch = false;
		}
	}
}
