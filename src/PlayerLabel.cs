/*
 * Shows a GUITexture label while playerShow is true. Update starts a logoFade every frame. Each
 * logoFade that ends after three seconds moves the colour toward clear by fadeSpeed times the
 * frame time. At alpha 0.05 or below, the label resets to white, hides and clears playerShow.
 */
using UnityEngine;
using System.Collections;

public class PlayerLabel : MonoBehaviour {

	public bool playerShow = true;
	public float fadeSpeed = 1.5f;

	// Update is called once per frame
	void Update () 
	{
		if (playerShow)
		{
			if (!GetComponent<GUITexture>().enabled)
				GetComponent<GUITexture>().color = Color.white;
			GetComponent<GUITexture>().enabled = true;			
			StartCoroutine(logoFade());
		}
		else
		GetComponent<GUITexture>().enabled = false;
	}

	IEnumerator logoFade()
    	{
    	    float timeToWait = 3f;

    	    GetComponent<GUITexture>().enabled = true;

    	    yield return new WaitForSeconds(timeToWait);

    	    GetComponent<GUITexture>().color = Color.Lerp (GetComponent<GUITexture>().color, Color.clear, fadeSpeed * Time.deltaTime);

    	    if (GetComponent<GUITexture>().color.a <= 0.05f)
    	    {
    	        GetComponent<GUITexture>().color = Color.white;
    	        GetComponent<GUITexture>().enabled = false;
				playerShow = false;
    	    }
    	}	
}
