using UnityEngine;

public class Settings : MonoBehaviour {
	public float sensX; //sensitivity of moving left then right by X axis
	public float sensY; //sensitivity of up and down by Y axis
	public bool invertX; //to invert controlls axis
	public bool invertY;

	void Awake(){//load settings from mouse options menu
		// GetFloat gives 0 for a key not yet saved, leaving sensitivity at 0.
		sensX = PlayerPrefs.GetFloat ("SensitivityX");//set side to side
		sensY = PlayerPrefs.GetFloat ("SensitivityY");//set up and down

	}


}
