/*
 * End screen: Start reads the last gameScore from the persistent GameController and today's and
 * all-time highs from PlayerPrefs. timeCrunch shows them after timetoWait seconds, and gameReset
 * then waits again before showing the prompt, playing its sound and allowing Start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour {

	public int hi;
	public int allT;
	public int lastScore;
	public float timetoWait = 3f;

	public TextMesh today, last, allTime;

	public GameObject PressKey;
	public GameObject gController;
	public bool canReset;

	/// <summary>
	/// Found in Awake so the object is ready before Start, which means an object tagged
	/// GameController with GameLogic must survive into this scene.
	/// </summary>
	void Awake ()
	{
		gController = GameObject.FindWithTag("GameController");
	}

	void Start () 
	{
		lastScore = gController.GetComponent<GameLogic>().gameScore;		
		PressKey.SetActive(false);

		hi = PlayerPrefs.GetInt("today");
		allT = PlayerPrefs.GetInt("high");

		StartCoroutine(timeCrunch());
	}

	void FixedUpdate ()
	{		
		if (Input.GetButton("Exit"))
		{
			Application.Quit();
		
		}
		// canReset keeps Start ignored until both delays, six seconds by default, have passed.
		if(canReset && Input.GetButton("Start"))
		{
			Destroy(GameObject.FindWithTag("GameController"));
			Destroy(GameObject.FindWithTag("Finish"));
			SceneManager.LoadScene(0);
		}
	}

		IEnumerator timeCrunch()
		{
			yield return new WaitForSeconds(timetoWait);

			last.text = "Last game: " + lastScore.ToString();
			today.text = "Today: " + hi.ToString();
			allTime.text = "All time: " + allT.ToString();

			StartCoroutine(gameReset());	
		}
		IEnumerator gameReset ()
		{
			yield return new WaitForSeconds (timetoWait);
			PressKey.SetActive(true);		
			canReset = true;
			GetComponent<AudioSource>().Play();
		}
}
