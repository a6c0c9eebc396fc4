using UnityEngine;
using System.Collections;

public class Ballthrow : MonoBehaviour {
	public bool intheZone; //set by ballTrigger while the ball is in the throwing zone
	public bool canThrow = true; //held off by the two second rule
	public float timetoWait = 2f; //length of the two second rule
	public Settings settings; //mouse sensitivity and inversion from the options menu
	public Vector3 awayPos = new Vector3(0f, -10f, 0f); //off the lane, where a dead ball is sent

	//cameras, one shown at a time
	public GameObject playerCamera, reviewCamera, topCamera, leftCamera, rightCamera, zeroCamera, tenCamera, twentyCamera, thirtyCamera, fourtyCamera, fiftyCamera, hundredCameraA, hundredCameraB, oobCamera;

	Vector3 homePos; //where the ball waits for each throw

	void Start ()
	{
		homePos = transform.position;
	}

	// Mouse movement pushes the ball while it is in the zone.
	void Update ()
	{
		if (intheZone && canThrow)
		{
			float moveX = Input.GetAxis("Mouse X") * settings.sensX; //side to side
			float moveY = Input.GetAxis("Mouse Y") * settings.sensY; //up the lane

			if (settings.invertX)
				moveX = -moveX;
			if (settings.invertY)
				moveY = -moveY;

			if (moveX != 0 || moveY != 0)
			{
				GetComponent<Rigidbody>().velocity += new Vector3(moveX, 0f, moveY);
				GetComponent<Sound>().whoosh();
			}
		}
	}

	public void ballDelay ()
	{
		StartCoroutine(throwDelay());
	}

	// Gets the ball back for the next throw.
	public void goHome ()
	{
		transform.position = homePos;
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		camSwitch(playerCamera);
	}

	public void goAway ()
	{
		transform.position = awayPos;
		GetComponent<Rigidbody>().velocity = Vector3.zero;
	}

	// Camera controls ------------------------------+

	public void reviewCam ()
	{
		camSwitch(reviewCamera);
	}

	public void topCamActivate ()
	{
		camSwitch(topCamera);
	}

	public void leftCamActivate ()
	{
		camSwitch(leftCamera);
	}

	public void rightCamActivate ()
	{
		camSwitch(rightCamera);
	}

	public void zeroCamActivate ()
	{
		camSwitch(zeroCamera);
	}

	public void tenCamActivate ()
	{
		camSwitch(tenCamera);
	}

	public void twentyCamActivate ()
	{
		camSwitch(twentyCamera);
	}

	public void thirtyCamActivate ()
	{
		camSwitch(thirtyCamera);
	}

	public void fourtyCamActivate ()
	{
		camSwitch(fourtyCamera);
	}

	public void fiftyCamActivate ()
	{
		camSwitch(fiftyCamera);
	}

	public void hundred1CamActivate ()
	{
		camSwitch(hundredCameraA);
	}

	public void hundred2CamActivate ()
	{
		camSwitch(hundredCameraB);
	}

	public void oobCamActivate ()
	{
		camSwitch(oobCamera);
	}

	void camSwitch (GameObject cam)
	{
		GameObject[] cams = {playerCamera, reviewCamera, topCamera, leftCamera, rightCamera, zeroCamera, tenCamera, twentyCamera, thirtyCamera, fourtyCamera, fiftyCamera, hundredCameraA, hundredCameraB, oobCamera};
		foreach (GameObject c in cams)
		{
			c.SetActive(c == cam);
		}
	}
	// ---------------------------------------------+

	// No throwing for two seconds after the ball arrives.
	IEnumerator throwDelay ()
	{
		canThrow = false;
		yield return new WaitForSeconds(timetoWait);
		canThrow = true;
	}
}
