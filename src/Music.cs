using UnityEngine;

public class Music : MonoBehaviour {
	public AudioClip endTrack; //music for the end of the game

	public void bgmendPlay ()
	{
		GetComponent<AudioSource>().clip = endTrack;
		GetComponent<AudioSource>().Play();
	}
}
