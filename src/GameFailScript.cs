/*
 * Handles the fail dialog buttons: each restores timeScale to 1, since GameplayScript sets it to 0
 * on failure, then reloads the current scene or loads MainMenu.
 */
using UnityEngine;

public class GameFailScript : MonoBehaviour 
{
	public Transform cars;

	// Use this for initialization
	void Start ()
	{
	}

	public void RestartButtonClicked()
	{
		// timeScale is global and a scene load does not reset it, so it must be restored first.
		Time.timeScale=1.0f;
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Application.LoadLevel (Application.loadedLevel);
	}

	public void HomeButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Time.timeScale=1.0f;
		Application.LoadLevel ("MainMenu");
	}
}
