/*
 * gameOver plays the attached Animation; playSound plays the attached AudioSource.
 */
using UnityEngine;

public class EndofGame : MonoBehaviour {

	public void gameOver ()
	{
		GetComponent<Animation>().Play();
	}

	void playSound ()
	{
		GetComponent<AudioSource>().Play();
	}	
}
