/*
 * Stores the chosen mode in SelectedMode (1 for free, 2 for time trial, 3 for arcade) and loads
 * the level selection scene. The back button returns to the main menu.
 */
using UnityEngine;

public class ModeSelectionScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void FreeModeClicked()
    {
         PlayerPrefs.SetInt("SelectedMode", 1);
        Application.LoadLevel("LevelSelection");
        // The scene switch is applied after the current frame, so this lookup still finds the
        // sound object in the current scene.
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
    }
    public void TimeTrialModeClicked()
    {
        PlayerPrefs.SetInt("SelectedMode", 2);
        Application.LoadLevel("LevelSelection");
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
    }
    public void ArcadeModeClicked()
    {
        PlayerPrefs.SetInt("SelectedMode", 3);
        Application.LoadLevel("LevelSelection");
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
    }
    public void backbuttonclicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Application.LoadLevel("MainMenu");
    }
}
