/*
 * Keeps its object across scene loads until build index 0 becomes active, then destroys it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DoNotDestroy : MonoBehaviour 
{
	void Start ()
	{
		DontDestroyOnLoad(gameObject);		
	}
	void Update()
	{
		if(SceneManager.GetActiveScene().buildIndex == 0)
		{
			Destroy(this.gameObject);
		}
	}
}
