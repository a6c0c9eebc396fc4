/*
 * Shows the current player's displayScore with leading zeros, and keeps a running best seeded from
 * the stored all-time high, padded the same way.
 */
using UnityEngine;

public class CurrentScore : MonoBehaviour {
	public Players playerScript;
	TextMesh tm;
	public TextMesh cScore;
	public TextMesh scoreBoxHS;
	public int allT;

	void Awake ()
	{
		allT = PlayerPrefs.GetInt("high");
		tm = GetComponent<TextMesh>();
		playerScript = GameObject.FindGameObjectWithTag("Finish").GetComponent<Players>();
	}

	// Updates the players score.
	public void scoreDisplay ()
	{
		// Zeros are prefixed by range: 45 becomes 0045 and 450 becomes 0450. Values of 10000 or
		// more leave tm unchanged, and cScore is written only for zero.
		if (playerScript.displayScore == 0)
			{
				tm.text = "0000";
				cScore.text = "0000";
			}
			else if (playerScript.displayScore < 100)
			{
				tm.text = "00" + playerScript.displayScore.ToString();
			}
			else if (playerScript.displayScore < 1000)
			{
				tm.text = "0" + playerScript.displayScore.ToString();
			}
			else if (playerScript.displayScore < 10000)
			{
				tm.text = playerScript.displayScore.ToString();			
			}

			// allT only rises here and is never written back to PlayerPrefs in this class.
			if (playerScript.displayScore > allT)
			{
				allT = playerScript.displayScore;
			}

			if (allT == 0)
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
