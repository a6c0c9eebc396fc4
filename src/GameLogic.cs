/*
 * Runs a game of throws for up to four players. Each score method plays a random clip, sets the
 * player's Score and calls gameReview, which adds it to gameScore, refreshes the displays and,
 * five seconds later through waitTime, returns the ball and moves to the next player. When
 * ballCount reaches 0, Update calls gameOver, and endGameTime finally sets resetGame so Start
 * reloads scene 0. timetoWait is one shared delay that each caller sets just before starting its
 * coroutine.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.SceneManagement;

public class GameLogic : MonoBehaviour {
	public int gameScore;
	/// <summary>
	/// Rounds left: waitTime decrements this only when CurrentPlayer is 0 after nextPlayer, so one
	/// round covers one throw for each player.
	/// </summary>
	public int ballCount = 9;
	public int credits;

	public float timetoWait = 3f;
	
	public AudioClip nextball;
	public AudioClip[] zero, ten, twenty, thirty, fourty, fifty, hundred;
	public AudioClip endGame;
	public AudioClip startGame;
	public AudioClip[] ooBounds;
	public Ballthrow movement;
	public ballTrigger balltrigger;
	public CrowdSounds crowd;

	/// <summary>
	/// Zone triggers clear cameraSwitch when they pick a camera, and Update re-arms it through
	/// cameraTime after 1.75 seconds. ooB blocks repeat out-of-bounds handling until newBall clears
	/// it.
	/// </summary>
	public bool cameraSwitch, ooB;
	/// <summary>
	/// Keeps the DeadBall button from starting a second deadBall while one is pending.
	/// </summary>
	bool canKill = true;

	public BallDisplay sDisplay;
	public HighScores hS;
	public OneLiners oneLine;
	public Players playerScript;
	public Material playBall;
	public EndofGame EndGame;
	public Music bgmTracks;

	public GameObject pressStart;
	public bool resetGame;

	/// <summary>
	/// Components are found by tag, so objects tagged Finish, EndMusic and ScoreCamera must already
	/// exist when this scene loads.
	/// </summary>
	void Awake ()
	{
		Cursor.visible = false;
		playerScript = GameObject.FindGameObjectWithTag("Finish").GetComponent<Players>();		
		bgmTracks = GameObject.FindGameObjectWithTag("EndMusic").GetComponent<Music>();
		playerScript.labelMaker();
		EndGame = GameObject.FindGameObjectWithTag("ScoreCamera").GetComponent<EndofGame>();
		playBall.SetColor("_SpecColor", Color.red);
	}

	void Update ()
	{
		if (!cameraSwitch)
		{
			timetoWait = 1.75f;
			StartCoroutine(cameraTime());
		}

		// Setting ballCount back to 9 at once stops gameOver from running again on the next frame.
		if (ballCount == 0)
		{
			gameOver();
			ballCount = 9;
		}

		// DeadBall counts the current throw as zero: Score is cleared now, and deadBall reviews
		// the throw one second later.
		if (Input.GetButton ("DeadBall") && canKill)
		{
			canKill = false;
			playerScript.Score = 0;
			timetoWait = 3f;
			StartCoroutine(deadBall());
		}

		// resetGame is set only at the end of endGameTime, so Start does nothing until the end
		// sequence finishes.
		if(resetGame && Input.GetButton("Start"))
		{
			Destroy(GameObject.FindWithTag("GameController"));
			Destroy(GameObject.FindWithTag("Finish"));
			Destroy(this.gameObject);
			SceneManager.LoadScene(0);
		}
	}

	void gameStart ()
	{
		ballCount = 9;
		gameScore = 0;
		canKill = true;

		hS.scoreDisplay();
		playerScript.labelMaker();
		playBall.SetColor("_SpecColor", Color.red);		
	}

	// Game controls for score throws --------------+

		public void noScore ()
		{
			// Integer Random.Range excludes its upper bound, so any index stays inside the array,
			// which needs at least one clip.
			GetComponent<AudioSource>().clip = zero[UnityEngine.Random.Range(0, zero.Length)];
			GetComponent<AudioSource>().volume = 0.25f;
			GetComponent<AudioSource>().Play();

			crowd.Boo();

			oneLine.zeroPlay();

			// gameReview adds Score into gameScore, so Score must be set before it is called.
			playerScript.Score = 0;
			playerScript.addScore();
			gameReview();
		}

		public void outofBounds ()
		{
			// The first contact handles the throw; later contacts return until newBall resets ooB.
			if(ooB == false)
			{
				ooB = true;

				playerScript.Score = 0;
				playerScript.addScore();

				GetComponent<AudioSource>().clip = ooBounds[UnityEngine.Random.Range(0, ooBounds.Length)];
				GetComponent<AudioSource>().volume = 0.85f;
				GetComponent<AudioSource>().Play();

				oneLine.outBoundsPlay();
				crowd.Laugh();

				// personalBoundaries waits these six seconds, then calls gameOver if no rounds
				// remain and gameReview otherwise.
				timetoWait = 6f;
			StartCoroutine(personalBoundaries());
			}
			else
				return;

		}

		public void tenScore ()
		{		
			GetComponent<AudioSource>().clip = ten[UnityEngine.Random.Range(0, ten.Length)];
			GetComponent<AudioSource>().volume = 0.25f;
			GetComponent<AudioSource>().Play();

			oneLine.tenPlay();
			crowd.lowScore();

			playerScript.Score = 10;
			playerScript.addScore();
			gameReview();
		}

		public void twentyScore ()
		{
			GetComponent<AudioSource>().clip = twenty[UnityEngine.Random.Range(0, twenty.Length)];
			GetComponent<AudioSource>().volume = 0.25f;
			GetComponent<AudioSource>().Play();

			oneLine.twentyPlay();
			crowd.lowScore();

			playerScript.Score = 20;
			playerScript.addScore();
			gameReview();
		}

		public void thirtyScore ()
		{
			GetComponent<AudioSource>().clip = thirty[UnityEngine.Random.Range(0, thirty.Length)];
			GetComponent<AudioSource>().volume = 0.25f;
			GetComponent<AudioSource>().Play();

			oneLine.thirtyPlay();
			crowd.lowScore();

			playerScript.Score = 30;
			playerScript.addScore();
			gameReview();
		}

		public void fourtyScore ()
		{
			GetComponent<AudioSource>().clip = fourty[UnityEngine.Random.Range(0, fourty.Length)];
			GetComponent<AudioSource>().volume = 0.25f;
			GetComponent<AudioSource>().Play();

			oneLine.fourtyPlay();
			crowd.midScore();

			playerScript.Score = 40;
			playerScript.addScore();
			gameReview();
		}

		public void fiftyScore ()
		{
			GetComponent<AudioSource>().clip = fifty[UnityEngine.Random.Range(0, fifty.Length)];
			GetComponent<AudioSource>().volume = 0.25f;
			GetComponent<AudioSource>().Play();

			oneLine.fiftyPlay();
			crowd.midScore();

			playerScript.Score = 50;
			playerScript.addScore();
			gameReview();
		}

		public void hundredScore ()
		{
			GetComponent<AudioSource>().clip = hundred[UnityEngine.Random.Range(0, hundred.Length)];
			GetComponent<AudioSource>().volume = 0.25f;
			GetComponent<AudioSource>().Play();

			oneLine.hundredPlay();
			crowd.Cheer();

			playerScript.Score = 100;
			playerScript.addScore();
			gameReview();
		}
	// ---------------------------------------------+

	void gameReview ()
	{
		Time.timeScale = 1f;
		// gameScore sums every throw by every player, so throws of 30, 0 and 100 leave it at 130.
		gameScore += playerScript.Score;

		hS.scoreUpdate ();
		sDisplay.scoreDisplay();
		hS.scoreDisplay();

		movement.reviewCam();

		timetoWait = 5.0f;
		StartCoroutine(waitTime());
	}

	/// <summary>
	/// Reached from Update when ballCount hits 0 and from personalBoundaries. It plays the end
	/// clip, starts the end music and hands off to endGameTime.
	/// </summary>
	void gameOver()
	{
		Time.timeScale = 1f;

		movement.goAway();
		hS.scoreDisplay();
		sDisplay.scoreDisplay();

		GetComponent<AudioSource>().clip = endGame;
		GetComponent<AudioSource>().volume = 0.5f;
		GetComponent<AudioSource>().Play();

		movement.reviewCam();

		timetoWait = 8.0f;
		StartCoroutine(endGameTime());

		bgmTracks.bgmendPlay();
	}

	// Gets new ball ready.
	void newBall()
	{
		Time.timeScale = 1f;

		ooB = false;

		GetComponent<AudioSource>().clip = nextball;
		GetComponent<AudioSource>().volume = 0.25f;
		GetComponent<AudioSource>().Play();

		playerScript.whoScore();
		sDisplay.scoreDisplay();
		hS.scoreDisplay();

		// The ball colour follows CurrentPlayer 0 to 3 as red, green, blue and magenta; any other
		// value keeps the previous colour.
		if (playerScript.CurrentPlayer == 0)
		        {
		        playBall.SetColor("_SpecColor", Color.red);
				}
				if (playerScript.CurrentPlayer == 1)
				{
					playBall.SetColor("_SpecColor", Color.green);
				}
				if (playerScript.CurrentPlayer == 2)
				{
					playBall.SetColor("_SpecColor", Color.blue);
				}
				if (playerScript.CurrentPlayer == 3)
				{
					playBall.SetColor("_SpecColor", Color.magenta);
				}		
	}

	// Stops ball from throwing too soon. 
	public void twoSecondRule ()
	{
		movement.ballDelay();
	}

	void exitGame ()
	{
		timetoWait = 2f;
		StartCoroutine(waitTime());
		SceneManager.LoadScene("Creds");
		Destroy(this.gameObject);
	}

	/// <summary>
	/// Example: with ballCount 1, play returning to player 0 drops it to 0, labelMaker is skipped,
	/// and the next Update calls gameOver.
	/// </summary>
	IEnumerator waitTime ()
	{
		yield return new WaitForSeconds(timetoWait);
		movement.goHome();
		playerScript.nextPlayer();				
		if(playerScript.CurrentPlayer == 0)
        {
        	ballCount -= 1;   
        }

        newBall();      

		if (ballCount != 0)
		{
			playerScript.labelMaker();
		}
		
		hS.scoreUpdate ();
		hS.scoreDisplay();
		sDisplay.scoreDisplay();
		hS.scoreDisplay();
	}

	IEnumerator cameraTime ()
	{
		yield return new WaitForSeconds(timetoWait);
		cameraSwitch = true;
	}

	IEnumerator personalBoundaries ()
	{
		yield return new WaitForSeconds (timetoWait);
		if (ballCount == 0)
		{
			gameOver();
		}
		else
		gameReview();
	}

	/// <summary>
	/// Waits a fixed second rather than timetoWait, then re-arms DeadBall and reviews the zeroed
	/// throw.
	/// </summary>
	IEnumerator deadBall ()
	{
		yield return new WaitForSeconds (1.0f);
		canKill = true;
		movement.goAway();
		gameReview();
	}

		// Delays the score display after the final ball. 
		IEnumerator endGameTime ()
		{
			// Five seconds after the score animation starts, the Start prompt appears and
			// restarting is allowed.
			yield return new WaitForSeconds(2.0f);
			movement.reviewCam();
			EndGame.gameOver();

			yield return new WaitForSeconds(5.0f);
			resetGame = true;
			pressStart.SetActive(true);
		}

}
