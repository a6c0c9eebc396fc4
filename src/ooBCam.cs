/*
 * Calls oobCamActivate and outofBounds on any Player-tagged contact, whatever cameraSwitch holds.
 */
using UnityEngine;

public class ooBCam : MonoBehaviour {

	public GameLogic gLogic;
	public Ballthrow movement;

	void OnTriggerEnter (Collider target)
	{
		if (target.tag == "Player")
		{
			movement.oobCamActivate();
			gLogic.outofBounds();
		}
	}
}
