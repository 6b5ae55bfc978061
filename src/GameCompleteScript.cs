/*
 * Handles the completion dialog buttons: each resets timeScale to 1, then Next advances
 * "CurrentLevel" and loads that level, and Home loads MainMenu.
 */
using UnityEngine;

public class GameCompleteScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}

	public void NextButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Time.timeScale = 1f;

		int levelValue = PlayerPrefs.GetInt("CurrentLevel", 1);
		levelValue = levelValue + 1;
		PlayerPrefs.SetInt("CurrentLevel", levelValue);
        // Finishing level 10 stores 11 and loads MainMenu instead of a level scene.
        if (levelValue <= 10) {
			Application.LoadLevel("Level" + levelValue);
		} else {
			Application.LoadLevel("MainMenu");
		}
    }
	public void HomeButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Time.timeScale = 1f;
		Application.LoadLevel("MainMenu");
	}
}
