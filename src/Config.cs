/*
 * Sensitivity settings screen: it loads horizontal and vertical sensitivity from PlayerPrefs and
 * shows each one as a slider magnitude plus an invert toggle. Start fills the UI. Update mirrors
 * the slider values into the labels and handles Exit. saveSetting writes the signed values back,
 * then refreshes the labels after timetoWait seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Config : MonoBehaviour 
{
	public float timetoWait;

	public Slider sX;
	public Slider sY;
	public Toggle invertH;
	public Toggle invertY;

	public float SensX;
	public float SensY;

	public Text xText;
	public Text yText;
	public Text hValue;
	public Text yValue;

	// Use this for initialization
	void Start () 
	{
		Cursor.visible = true;

		Destroy(GameObject.FindWithTag("GameController"));

		SensX = PlayerPrefs.GetFloat("SensitivityX");
		SensY = PlayerPrefs.GetFloat("SensitivityY");

		// Current horizontal sensitivity
		xText.text = "-----Horizontal: " + SensX.ToString("0.00");
		// Current vertical sensitivity
		yText.text = "Vertical: " + SensY.ToString("0.00") + "-----";

		// A negative stored value means inverted, so -2.50 sets the slider to 2.50 and turns the
		// toggle on.
		sX.value = Mathf.Abs(SensX);
		sY.value = Mathf.Abs(SensY);
		invertH.isOn = SensX < 0;
		invertY.isOn = SensY < 0;
	
	}

	void Update ()
	{
		if(Input.GetButton("Exit"))
			SceneManager.LoadScene(4);

		if(invertH.isOn)
			SensX = -sX.value;

		if(invertY.isOn)
			SensY = -sY.value;

		hValue.text = sX.value.ToString("0.00");
		yValue.text = sY.value.ToString("0.00");
	}
	

	void SaveSens ()
	{
		timetoWait = 1.0f;
		StartCoroutine(saveSetting());
	}

	void DisplayRefresh ()
	{
		xText.text = SensX.ToString("0.00");
		yText.text = SensY.ToString("0.00");
	}

	void BacktoGame ()
	{
		Destroy(GameObject.FindWithTag("GameController"));
		Destroy(GameObject.FindWithTag("Finish"));
		SceneManager.LoadScene(0);
	}

	IEnumerator saveSetting ()
	{
		// At save time the sign comes only from the toggle, so a slider at 1.20 with invert on is
		// stored as -1.20.
		SensX = invertH.isOn ? -sX.value : sX.value;
		SensY = invertY.isOn ? -sY.value : sY.value;

		PlayerPrefs.SetFloat("SensitivityX", SensX);
		PlayerPrefs.SetFloat("SensitivityY", SensY);

		yield return new WaitForSeconds(timetoWait);
		DisplayRefresh();
	}
}
