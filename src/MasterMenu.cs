/*
 * Coin menu that persists across scenes. Each Coin press adds a credit, plays the coin clip and
 * updates the credit text and which player-count buttons are active. Each start method runs only
 * while gameinProgress is false, which it then sets. It spends one credit per player, plays a
 * random start clip, sets numberofPlayers on the Players component of this object and loads scene
 * 1 four seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MasterMenu : MonoBehaviour {

	public int credits;
	public bool gameinProgress;
	public GameObject oneP, twoP, threeP, fourP;

	public AudioClip coin;
	public AudioClip[] begingame;
	public float menuVol;
	float timetoWait;

	public Text coinCount;

	Players playerScript;

	void Awake ()
	{
		PlayerPrefs.GetInt("high");
		PlayerPrefs.GetInt("today");
		// Players must be on this same GameObject.
		playerScript = GetComponent<Players>();
	}

	void Start ()
	{
		DontDestroyOnLoad(gameObject);
		Cursor.visible = true;
	}

	void Update ()
	{
		// Service reacts only on the press frame. Exit is checked while held and destroys this
		// persistent object so it does not carry into Creds.
		if (Input.GetButtonDown("Service"))
			SceneManager.LoadScene("Service");

		if (Input.GetButton("Exit"))
		{
			SceneManager.LoadScene("Creds");
			Destroy(gameObject);
		}

		if (Input.GetButtonDown("Coin"))
		{
			credits += 1;
			updateCredits();

				GetComponent<AudioSource>().clip = coin;
				menuVol = 0.5f;
				GetComponent<AudioSource>().volume = menuVol;
				GetComponent<AudioSource>().Play();
		}
	}

	void updateCredits()
	{
		// Credits of zero only change the text and leave the buttons alone; above 4, the buttons
		// stay as they were set at 4.
		if (credits == 0)
			coinCount.text = "Insert Coin(s)";
		else if (credits > 0)
			coinCount.text = "Credits = " + credits.ToString();

		if (credits == 1)
		{
			oneP.SetActive(true);
		    twoP.SetActive(false);
		    threeP.SetActive(false);
		    fourP.SetActive(false);
		}
		
		if (credits == 2)
		{
			oneP.SetActive(true);
		    twoP.SetActive(true);
		    threeP.SetActive(false);
		    fourP.SetActive(false);
		}
		if (credits == 3)
		{
			oneP.SetActive(true);
		    twoP.SetActive(true);
		    threeP.SetActive(true);
		    fourP.SetActive(false);
		}
		if (credits == 4)
		{
			oneP.SetActive(true);
		    twoP.SetActive(true);
		    threeP.SetActive(true);
		    fourP.SetActive(true);
		}
	}
	/// <summary>
	/// Example: with 3 credits, a one-player start leaves 2, shown as Credits = 2 with the one- and
	/// two-player buttons active.
	/// </summary>
	void oneplayerGame()
	{
		if(gameinProgress == false)
		{
			gameinProgress = true;
			credits -= 1;
			updateCredits();
			timetoWait = 3f;
				GetComponent<AudioSource>().clip = begingame[UnityEngine.Random.Range(0, begingame.Length)];
				menuVol = 0.15f;
				GetComponent<AudioSource>().volume = menuVol;
				GetComponent<AudioSource>().Play();
			StartCoroutine(startWait());
			// Set on this persistent object, so the value is still there after scene 1 loads.
			playerScript.numberofPlayers = 1;
		}
		else
		return;
	}
	void twoplayerGame ()
	{	
		if(gameinProgress == false)
		{
			gameinProgress = true;
			credits -= 2;
			updateCredits();
			timetoWait = 3f;
				GetComponent<AudioSource>().clip = begingame[UnityEngine.Random.Range(0, begingame.Length)];
				menuVol = 0.15f;
				GetComponent<AudioSource>().volume = menuVol;
				GetComponent<AudioSource>().Play();
			StartCoroutine(startWait());
			playerScript.numberofPlayers = 2;
		}
		else
		return;
	}

	void threeplayerGame ()
	{
		if(gameinProgress == false)
		{
			gameinProgress = true;
			credits -= 3;
			updateCredits();
			timetoWait = 3f;
				GetComponent<AudioSource>().clip = begingame[UnityEngine.Random.Range(0, begingame.Length)];
				menuVol = 0.15f;
				GetComponent<AudioSource>().volume = menuVol;
				GetComponent<AudioSource>().Play();
			StartCoroutine(startWait());
			playerScript.numberofPlayers = 3;
		}
		else
		return;
	}
	void fourplayerGame()
	{
		if(gameinProgress == false)
		{
			gameinProgress = true;
			credits -= 4;
			updateCredits();
			timetoWait = 3f;
				GetComponent<AudioSource>().clip = begingame[UnityEngine.Random.Range(0, begingame.Length)];
				menuVol = 0.15f;
				GetComponent<AudioSource>().volume = menuVol;
				GetComponent<AudioSource>().Play();
			StartCoroutine(startWait());
			playerScript.numberofPlayers = 4;
		}
		else
		return;
	}


	/// <summary>
	/// Waits a fixed four seconds whatever timetoWait holds, then loads build index 1.
	/// </summary>
	IEnumerator startWait ()
	{
		yield return new WaitForSeconds(4f);
		SceneManager.LoadScene(1);
	}
}
