/*
 * Each public method plays one random announcer line for a throw's result on this object's
 * AudioSource, replacing whatever clip was set. Callers pick the result by method name, and an
 * array's clips are all equally likely.
 */
using UnityEngine;

public class OneLiners : MonoBehaviour {
	public AudioClip[] zeroLines, outBoundsLines, tenLines, twentyLines, thirtyLines, fourtyLines, fiftyLines, hundredLines; //announcer lines for each throw

	public void zeroPlay ()
	{
		linePlay(zeroLines);
	}

	public void outBoundsPlay ()
	{
		linePlay(outBoundsLines);
	}

	public void tenPlay ()
	{
		linePlay(tenLines);
	}

	public void twentyPlay ()
	{
		linePlay(twentyLines);
	}

	public void thirtyPlay ()
	{
		linePlay(thirtyLines);
	}

	public void fourtyPlay ()
	{
		linePlay(fourtyLines);
	}

	public void fiftyPlay ()
	{
		linePlay(fiftyLines);
	}

	public void hundredPlay ()
	{
		linePlay(hundredLines);
	}

	// Plays one of the throw's lines at random.
	void linePlay (AudioClip[] lines)
	{
		// The integer form of Random.Range never returns its upper bound, so the index always
		// stays inside the array.
		GetComponent<AudioSource>().clip = lines[UnityEngine.Random.Range(0, lines.Length)];
		GetComponent<AudioSource>().Play();
	}
}
