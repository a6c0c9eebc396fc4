/*
 * Each public method plays one random clip from its crowd reaction on this object's AudioSource,
 * replacing the clip it had. Callers choose the reaction by calling the method by name.
 */
using UnityEngine;

public class CrowdSounds : MonoBehaviour {
	public AudioClip[] boos, laughs, lowScores, midScores, cheers; //crowd reactions

	public void Boo ()
	{
		crowdPlay(boos);
	}

	public void Laugh ()
	{
		crowdPlay(laughs);
	}

	public void lowScore ()
	{
		crowdPlay(lowScores);
	}

	public void midScore ()
	{
		crowdPlay(midScores);
	}

	public void Cheer ()
	{
		crowdPlay(cheers);
	}

	// Plays one of the reaction's clips at random.
	void crowdPlay (AudioClip[] reaction)
	{
		// Integer Random.Range leaves out its upper bound, so the index runs from 0 to Length
		// minus one and every clip can come up.
		GetComponent<AudioSource>().clip = reaction[UnityEngine.Random.Range(0, reaction.Length)];
		GetComponent<AudioSource>().Play();
	}
}
