/*
 * Drives the main menu panels. Buttons swap which of the menu buttons, rate, exit and settings
 * panels are active, and most play the "buttonclick" sound first. Start decides whether the rate
 * dialog opens on its own. The exit dialog is reached from the quit button or the Escape key and
 * its yes button quits the application, while other buttons load level selection or open external
 * store links.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class MainMenuScriptNew : MonoBehaviour {
    public GameObject MainMenuButtons;
    public GameObject RateUsDialog;
    public GameObject ExitDialog;
    public GameObject SettingDialouge;
  
    // Use this for initialization
    void Start () {
        Time.timeScale = 1;
        RateUsDialog.SetActive(false);
        ExitDialog.SetActive(false);
        MainMenuButtons.SetActive(true);

        // ShowRateDialog counts menu visits starting at 1. Unless AlreadyRated is set, the dialog
        // opens when the count is a multiple of 3, e.g. stored values 1, 2, 3 give no, no, yes.
        // The incremented value is saved for the next visit.
        int ratenow = PlayerPrefs.GetInt("ShowRateDialog", 1);
        int alreadyRated = PlayerPrefs.GetInt("AlreadyRated", 0);
        if (alreadyRated == 0 && (ratenow % 3) == 0)
        {
            RateUsDialog.SetActive(true);
            MainMenuButtons.SetActive(false);
        }
        ratenow++;
        PlayerPrefs.SetInt("ShowRateDialog", ratenow);
	}
    public void PlayButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Application.LoadLevel("LevelSelection");
        Debug.Log("working");
    }
    // Update is called once per frame
    void Update()
    {
        // On Android the back key is reported as Escape, so pressing back opens the exit dialog.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ShowExitDialog();
        }
    }
    public void SettingbuttonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        SettingDialouge.SetActive(true);
        MainMenuButtons.SetActive(false);
    }
    public void SettingOkButtonClicked()
    {
        SettingDialouge.SetActive(false);
        MainMenuButtons.SetActive(true);
    }
    public void LikeButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        RateUsDialog.SetActive(true);
        MainMenuButtons.SetActive(false);
    }
    public void LaterButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        RateUsDialog.SetActive(false);
        MainMenuButtons.SetActive(true);
    }
    public void ShowExitDialog()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        MainMenuButtons.SetActive(false);
        ExitDialog.SetActive(true);
    }
    public void YesButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Application.Quit();
    }
    public void NoButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        MainMenuButtons.SetActive(true);
        ExitDialog.SetActive(false);
    }
    public void QuitButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // ShowExitDialog also plays the click sound, so this path plays it twice.
        ShowExitDialog();
        
    }
    public void MoreAppsButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Application.OpenURL("https://play.google.com/store/search?q=brivorastudio");
    }
    public void nowbutton()
    {
        RateUsDialog.SetActive(false);
        MainMenuButtons.SetActive(true);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.brivora.Car.Stunts3D.Extreme.Stunts.Game&hl=en");       
    }
}
