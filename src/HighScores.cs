/*
 * Keeps the per-player and shared score boards in step with Players. scoreUpdate rewrites only the
 * current player's line. scoreDisplay shows the 1-based player number, the zero-padded current
 * score and the all-time high, and saves a new high to PlayerPrefs as soon as displayScore beats
 * it.
 */
using UnityEngine;

public class HighScores : MonoBehaviour {
	public Players playerScript;

	public TextMesh p1Score, p2Score, p3Score, p4Score, pNumDisplay;
	public int playerNumber;
	public int hi;
	public int allT;
	GameLogic gLogic;

	public TextMesh cScore;
	public TextMesh scoreBoxHS;

	void Awake()
	{
		playerScript = GameObject.FindGameObjectWithTag("Finish").GetComponent<Players>();
	}

	void Start ()
	{

		// GetComponent means GameLogic must sit on this same object.
		gLogic = GetComponent<GameLogic>();

		// Players High Score.
		allT = PlayerPrefs.GetInt("high");

		// Text updated on throw and white ball collides. 
		scoreUpdate ();

		// Text updated on each throw.
		scoreDisplay ();
	}

	public void scoreUpdate ()
	{
			// CurrentPlayer is 0-based, so a value of 2 updates the Player 3 line from
			// playerScore3.
			if (playerScript.CurrentPlayer == 0)
			{
				playerNumber = 1;
				p1Score.text = "Player 1 = " + playerScript.playerScore1.ToString();
			}
			if (playerScript.CurrentPlayer == 1)
			{
				playerNumber = 2;
				p2Score.text = "Player 2 = " + playerScript.playerScore2.ToString();
			}
			if (playerScript.CurrentPlayer == 2)
			{
				playerNumber = 3;
				p3Score.text = "Player 3 = " + playerScript.playerScore3.ToString();
			}
			if (playerScript.CurrentPlayer == 3)
			{
				playerNumber = 4;
				p4Score.text = "Player 4 = " + playerScript.playerScore4.ToString();
			}
	}
	public void scoreDisplay ()
	{
			if (playerScript.CurrentPlayer == 0)
			{
				playerNumber = 1;
			}
			if (playerScript.CurrentPlayer == 1)
			{
				playerNumber = 2;
			}
			if (playerScript.CurrentPlayer == 2)
			{
				playerNumber = 3;
			}
			if (playerScript.CurrentPlayer == 3)
			{
				playerNumber = 4;
			}
			pNumDisplay.text = playerNumber.ToString();


			PlayerPrefs.GetInt("high");


			// Padding works as in CurrentScore: 7 shows as 007 and 70 as 0070.
			if (playerScript.displayScore == 0)
			{
				cScore.text = "0000";
			}
			else if (playerScript.displayScore < 100)
			{
				cScore.text = "00" + playerScript.displayScore.ToString();
			}
			else if (playerScript.displayScore < 1000)
			{
				cScore.text = "0" + playerScript.displayScore.ToString();
			}
			else if (playerScript.displayScore < 10000)
			{
				cScore.text = playerScript.displayScore.ToString();			
			}

			// A new high skips the padding branches: 95 beating 80 shows as 95, not 0095, and is
			// saved under the key high at once.
			if (playerScript.displayScore > allT)
			{
				allT = playerScript.displayScore;
				scoreBoxHS.text = allT.ToString();
				PlayerPrefs.SetInt ("high", allT);
			}
			else if (allT == 0)
			{
				scoreBoxHS.text = "0000";
			}
			else if (allT < 100)
			{
				scoreBoxHS.text = "00" + allT.ToString();
			}
			else if (allT < 1000)
			{
				scoreBoxHS.text = "0" + allT.ToString();
			}
			else if (allT < 10000)
			{
				scoreBoxHS.text = allT.ToString();			
			}
	}

}
