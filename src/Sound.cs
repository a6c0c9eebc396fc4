using UnityEngine;

public class Sound : MonoBehaviour {
	public float whooshVol; //whoosh volume to be used by player objects scripts

	public void whoosh(){//whoosh sound player on object.
		// Volume is set before every Play, so whooshVol changes apply on the next call.
		GetComponent<AudioSource>().volume = whooshVol;
		GetComponent<AudioSource>().Play();
	}
}
