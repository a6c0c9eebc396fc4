using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Players : MonoBehaviour
{
	/// <summary>
	/// Zero based, so 0 is player 1 and 3 is player 4.
	/// </summary>
	public int CurrentPlayer;//what number player is currently playing
	public int numberofPlayers;//number of players

	public int Score;//score store
	public int playerScore1;//player 1 score count number
	public int playerScore2;//player 2 score count number
	public int playerScore3;//player 3 score count number
	public int playerScore4;//player 4 score count number
	public int displayScore;//score to print on labels

	public GameObject[] playerLabel; //sets which label to display based on player current number. 

	public AudioClip whoosh; //audio clip for label movement.

	public float timetoWait=2; //brief pause after label moves onto screen

	// Use this for initialization
	void Start ()
	{ 
		CurrentPlayer = 0; //set current player number to 0
	}

	public void labelMaker ()//call player label change couritine
	{
		StartCoroutine (labelDisplay ());
	}

	public void nextPlayer ()//call to set the next player number
	{
		CurrentPlayer += 1;//move to the next number
		// Wraps the turn, so with 3 players it goes 0,1,2,0; a count of 0 or less always gives 0.
		if (CurrentPlayer >= numberofPlayers) {//if its over the number of players
			CurrentPlayer = 0;//set the number back to 0
		}
	}

	public void addScore ()//score addition based on player number score
	{
		// Only indices 0 to 3 are handled; any other value adds nothing and leaves displayScore as
		// it was. Score is added as it stands and is not cleared here. Example: player 2 has 40,
		// Score is 30 and CurrentPlayer is 1, so playerScore2 and displayScore become 70.
		if (CurrentPlayer == 0) {//take the the last points and add to the players current score
			playerScore1 = playerScore1 + Score; //add to player 1 score
			displayScore = playerScore1; //set the score to be displayed to that one
		}
		if (CurrentPlayer == 1) {
			playerScore2 = playerScore2 + Score; //add to player 2 score
			displayScore = playerScore2; //set the score to be displayed to that one
		}
		if (CurrentPlayer == 2) {
			playerScore3 = playerScore3 + Score; //add to player 3 score
			displayScore = playerScore3; //set the score to be displayed to that one
		}
		if (CurrentPlayer == 3) {
			playerScore4 = playerScore4 + Score; //add to player 4 score
			displayScore = playerScore4; //set the score to be displayed to that one
		}
	}

	public void whoScore ()//just choose the player score to display based on current player number
	{
		// Same index mapping as addScore but with no addition.
		if (CurrentPlayer == 0) {
			displayScore = playerScore1; //for player 1
		}
		if (CurrentPlayer == 1) {
			displayScore = playerScore2; //for player 2
		}
		if (CurrentPlayer == 2) {
			displayScore = playerScore3; //for player 3
		}
		if (CurrentPlayer == 3) {
			displayScore = playerScore4; //for player 4
		}

	}

	IEnumerator labelDisplay ()//play the labels display and whoosh on, then off for 2 seconds
	{
		// playerLabel needs an entry with a GUITexture for every index up to numberofPlayers minus
		// 1.
		playerLabel [CurrentPlayer].GetComponent<GUITexture> ().enabled = true; //turn on the label based on player number
		GetComponent<AudioSource> ().clip = whoosh; // get the play component and change it to whoosh for label
		GetComponent<AudioSource> ().volume = 0.3f; //set the whoosh down a bit
		GetComponent<AudioSource> ().Play (); //play the audio software again
		yield return new WaitForSeconds (timetoWait); //wait from the length of time public float given by default the length of wait time. 
		// Uses CurrentPlayer as it is after the wait, not as it was when the label was shown.
		playerLabel [CurrentPlayer].GetComponent<GUITexture> ().enabled = false; //turn off label graphic.
	}
		
}
