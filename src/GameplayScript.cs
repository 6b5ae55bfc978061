/*
 * Runs a level's countdown and ending. Start resets the static flags, hides the game buttons and
 * sets currentTime to LevelTime; Update counts down while not paused and, when time runs out,
 * ShowGameOver shows the fail dialog and sets timeScale to 0. ShowGameComplete, called through
 * ExitCarScript, pays the reward, may unlock the next level and opens the completion dialog five
 * seconds later. The static flags isGameStarted, isGameComplete and gameIsOver are shared with
 * other scripts and keep the fail and complete endings from both running.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameplayScript : MonoBehaviour 
{
	/// <summary>
	/// ShowGameButtons needs at least three entries: 0 and 1 form one control scheme, 2 the other.
	/// </summary>
	public GameObject[] GameButtons;
	public static bool isGameStarted;
	public static bool isGameComplete;
	public Text TimeText;
	public float LevelTime;
	private float currentTime;
	public GameObject GameCompleteDialog;
	public GameObject GameFailDialog;
	public Text gameText;
    public Text RewardText;
	public GameObject pausedialouge;
	public GameObject nitrobutton;
	public GameObject resetbutton;
	public AudioSource nitrobuttonsound;
	public GameObject checkpointparent;
	public Text TimeTxt;
	public GameObject skipbutton,dialoug;
    public static bool gameIsOver;

    void Awake()
	{
		// GameObject.Find only finds active objects, so "Skip" must be active when Awake runs;
		// this replaces any value set in the inspector.
		skipbutton = GameObject.Find ("Skip");
	}
	// Use this for initialization
	void Start ()
	{
        gameIsOver = false;
		gameText.text = string.Empty;
		skipbutton.SetActive (true);
		Time.timeScale=1;
		isGameStarted = true;
        isGameComplete=false;

        HideGameButtons();

		currentTime = LevelTime;
		dialoug.SetActive (true);
	}
	public void HideGameButtons()
	{
		foreach(GameObject button in GameButtons)
		{
			button.SetActive (false);
		}
	}
	public void ShowGameButtons()
	{
		foreach(GameObject button in GameButtons)
		{
			button.SetActive (true);
		}
		// "Controls" defaults to 2, which shows buttons 0 and 1; 1 shows only button 2; 3 hides
		// all three and switches input to tilt. Any other value leaves every button shown by the
		// loop above.
		int controlType = PlayerPrefs.GetInt("Controls", 2);
        if (controlType == 2)
        {
			GameButtons[0].SetActive (true);
			GameButtons[1].SetActive (true);
			GameButtons[2].SetActive (false);
		}
        if (controlType == 1)
        {
			GameButtons[2].SetActive (true);
			GameButtons[0].SetActive (false);
			GameButtons[1].SetActive (false);
		}
		if (controlType == 3)
		{
			GameButtons[0].SetActive (false);
			GameButtons[1].SetActive (false);
			GameButtons[2].SetActive (false);
			FindObjectOfType<EVP.VehicleStandardInput>().SetTilt();
		}
	}
	// Update is called once per frame
	void Update ()
	{
        // Saves Time.fixedTime under "Time" on every frame.
        PlayerPrefs.SetFloat("Time", Time.fixedTime);

		// deltaTime is 0 while timeScale is 0, so the countdown also stands still when paused
		// through pausebuttonclicked.
		if (isGameStarted && currentTime > 0 && !PauseMenuScript.isGamePaused)
		{
			currentTime -= Time.deltaTime;
			TimeText.text = ToMinuteSeconds (currentTime);
		}
		else if (isGameStarted && !isGameComplete && currentTime <= 0 && !PauseMenuScript.isGamePaused)
		{
            // ShowGameOver sets isGameComplete, so the check above stops this branch from running
            // a second time.
            ShowGameOver ();
            gameIsOver = true;
		}
	}

    public void ShowGameOver()
    {
		gameText.text = string.Empty;
		isGameComplete = true;
		ShowGameFailDialog();
		HideGameButtons();
		
		
		GameObject.Find("GPSound").GetComponent<AudioSource>().Stop();
		GameObject.Find("LevelFailsound").GetComponent<AudioSource>().Play();
		
		
		Time.timeScale=0;
	}

    private void ShowGameFailDialog()
	{
		GameFailDialog.SetActive(true);
		Debug.Log ("INIT Working");
		Time.timeScale=0;
	}
	
	public void ShowGameComplete()
	{
        // The reward is 500 × CurrentLevel, so level 3 pays 1500. totalLevels grows only when the
        // highest unlocked level is finished, so replaying an earlier level unlocks nothing.
        // A level completes once: later calls, from any script, do nothing.
        if (!gameIsOver && !isGameComplete)
        {
            gameText.text=string.Empty;
			int totalLevels = PlayerPrefs.GetInt("totalLevels", 1);
			int currentlevel = PlayerPrefs.GetInt("CurrentLevel",1);
			int cash = PlayerPrefs.GetInt("UserCash");
			cash+= (500*currentlevel);
			RewardText.text=string.Empty+(500*currentlevel);
			PlayerPrefs.SetInt("UserCash", cash);
			if (currentlevel == totalLevels)
            {
				totalLevels = totalLevels + 1;
				PlayerPrefs.SetInt ("totalLevels", totalLevels);
			}
            isGameComplete = true;

			// WaitForSeconds counts scaled time, so the dialog opens after five seconds of
			// unpaused play.
			StartCoroutine (complet());
            HideGameButtons();
            GameObject.Find("GPSound").GetComponent<AudioSource>().Stop();
            GameObject.Find("LevelCompleteSound").GetComponent<AudioSource>().Play();

        }
    }
	IEnumerator complet()
	{
		yield return new WaitForSeconds (5);
		GameCompleteDialog.SetActive(true);
		// Update keeps counting while time remains, so this shows currentTime as it is when the
		// dialog opens, not at the moment of completion.
		TimeTxt.text =ToMinuteSeconds (currentTime);
	}
	void ShowDialogue()
	{
	}
	string ToMinuteSeconds(float time)
	{
		// 125.7 seconds gives 2 and 5, shown as "2 : 05"; a slightly negative last value truncates
		// to 0 and shows "0 : 00".
		int min = ((int)time)/60;
		int sec = ((int)time) % 60 ;

        return min + " : " + (sec < 10 ? "0" + sec : "" + sec);

    }

    public void pausebuttonclicked()
	{
		Debug.Log("Working");
		Time.timeScale = 0;
		pausedialouge.SetActive(true);
	}

	public void NitroButtonClickedDown()
	{
		// Nitro press and release go to VehicleNitro, with the sound started and stopped to match.
		FindObjectOfType<VehicleNitro>().NitroButtonClickedDown1();
		nitrobuttonsound.Play ();
	}
	public void NitroButtonClickedUp()
	{
		FindObjectOfType<VehicleNitro>().NitroButtonClickedUp1();
		nitrobuttonsound.Stop ();
	}

}
