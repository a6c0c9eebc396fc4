using UnityEngine;

/// <summary>
/// Shows balls remaining after the current one, read from GameLogic.ballCount.
/// </summary>
public class BallDisplay : MonoBehaviour {
	public GameLogic gLogic;
	int ballsRemain;
	TextMesh tm;

	// Use this for initialization
	void Start () 
	{
		// Component set for displaying text. 
		tm = GetComponent<TextMesh>();
	}
	// Updates the remaining ball count.
	public void scoreDisplay ()
	{
		ballsRemain = gLogic.ballCount;
		// Counts the ball in play, e.g. ballCount 9 shows 8; a count of 0 shows 0, not -1.
		ballsRemain -= 1;
		if (ballsRemain == -1)
		{
			ballsRemain = 0;
		}

		tm.text = ballsRemain.ToString();				
	}
}
