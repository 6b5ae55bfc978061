/*
 * Runs the result scene from PlayerPrefs values saved by HudCameraScript before it loads GameOver:
 * "GameOver" picks the outcome, "Earning" and "Time" fill the texts, and "Level" drives unlocking.
 * Start adds the last earning to the saved total, then checks three outcome strings (TimeUp,
 * Crash, LevelComplete), each playing a sound, calling an ad method on CallingAdds and showing its
 * panel. The Restart, mainMenu and Next buttons show the loading panel and start a coroutine that
 * waits four seconds before loading a scene asynchronously.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FinalGameOver : MonoBehaviour {

	public GameObject crash;
	public GameObject timeUp;
	public GameObject levelComplete;
	public GameObject loading;
	public GameObject earningTxt;
	public GameObject totalEarningTxt;
	public GameObject timeTxt;
	public GameObject dialog;
	public AudioClip levelCompleteClip;
	public AudioClip CrashClip;

	public int totalEarning = 0;

	void Awake () {

		CallingAdds.instance.intersetialload();
	}

	void Start()
	{
		// Start runs once per load of this scene, so each result adds its Earning once; for
		// example, a TotalEarning of 600 plus an Earning of 300 saves 900.
		totalEarning =PlayerPrefs.GetInt("TotalEarning") + PlayerPrefs.GetInt("Earning");
		PlayerPrefs.SetInt ("TotalEarning", totalEarning);
		timeTxt.transform.GetComponent<Text> ().text = " " + PlayerPrefs.GetInt ("Time")+" Sec";
		earningTxt.transform.GetComponent<Text> ().text = " $ " + PlayerPrefs.GetInt ("Earning");
		// A GameOver value of "LevelSkipped", saved by HudCameraScript's skip button, matches none
		// of these three checks, so no panel or sound is shown.
		if (PlayerPrefs.GetString ("GameOver") == "TimeUp" ) {
			playCrashSound ();
			timeUp.SetActive(true);
			CallingAdds.instance.chartboostadd();
		}
		if (PlayerPrefs.GetString ("GameOver") == "Crash" ) {
			CallingAdds.instance.unityadd();
			playCrashSound ();
			crash.SetActive(true);
		}
		if (PlayerPrefs.GetString ("GameOver") == "LevelComplete" ) {
			CallingAdds.instance.unityadd();
			playCompleteSound ();
			// The level is unlocked only when the highest unlocked level was played: with
			// UnlockedLevel 4, finishing level 4 saves 5, while finishing level 2 leaves it at 4.
			if(PlayerPrefs.GetInt("UnlockedLevel") == PlayerPrefs.GetInt("Level"))
			{
				PlayerPrefs.SetInt("UnlockedLevel",PlayerPrefs.GetInt("UnlockedLevel")+1);
			}
			// Offers the rating dialog on every third level (3, 6, 9) while RateUs is still 0;
			// offering it saves RateUs 1, so it is offered once.
			if (PlayerPrefs.GetInt ("Level") % 3 == 0 && PlayerPrefs.GetInt ("RateUs") == 0) {
				dialog.SetActive (true);
				PlayerPrefs.SetInt ("RateUs", 1);
			} 
			levelComplete.SetActive (true);
		}
	}
	
	
	private void playCompleteSound()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(levelCompleteClip);
	}

	private void playCrashSound()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(CrashClip);
	}

	/// <summary>
	/// Restart reloads "Gameplay" with the Level pref unchanged, and HudCameraScript reads that
	/// pref in its Start to rebuild the same level.
	/// </summary>
	public void Restart()
	{
		CallingAdds.instance.intersetial();
		loading.SetActive (true);
		StartCoroutine (restartWait ());
	}
	IEnumerator Wait() 
	{
		Debug.Log (PlayerPrefs.GetInt ("Level"));
		AsyncOperation async = SceneManager.LoadSceneAsync ("Level"+PlayerPrefs.GetInt("Level"));
		async.allowSceneActivation = true;
		while (!async.isDone) {
			yield return null;
			
		}
	}

	public void mainMenu()
	{
		loading.SetActive (true);
		StartCoroutine (menuWait ());
	}
	IEnumerator Wait1()
	{		
		AsyncOperation async = SceneManager.LoadSceneAsync ("Main Menu");
		async.allowSceneActivation = true;
		while (!async.isDone) {
			yield return null;
			
		}
	}

	/// <summary>
	/// At level 10 or above, nothing happens. Level is saved before the load, so the next gameplay
	/// scene reads the new number.
	/// </summary>
	public void Next()
	{
		if (PlayerPrefs.GetInt ("Level") < 10) {
			CallingAdds.instance.intersetial();
			loading.SetActive (true);
			PlayerPrefs.SetInt ("Level", PlayerPrefs.GetInt ("Level")+1);
			StartCoroutine (nextWait ());
		}
	}

	/// <summary>
	/// The loading panel shown by the caller stays up through this fixed four-second wait, and the
	/// load operation is not awaited afterwards.
	/// </summary>
	IEnumerator nextWait()
	{
		yield return new WaitForSeconds (4.0f);
		SceneManager.LoadSceneAsync ("Gameplay");		
	}
	IEnumerator menuWait()
	{
		yield return new WaitForSeconds (4.0f);
		SceneManager.LoadSceneAsync ("MainMenu");		
	}
	IEnumerator restartWait()
	{
		yield return new WaitForSeconds (4.0f);
		SceneManager.LoadSceneAsync ("Gameplay");		
	}
	IEnumerator Wait2() 
	{		
		AsyncOperation async = SceneManager.LoadSceneAsync ("Level"+PlayerPrefs.GetInt("Level"));
		async.allowSceneActivation = true;
		while (!async.isDone) {
			yield return null;
			
		}
	}

	public void rateuslater()
	{
		dialog.SetActive (false);
	}

	/// <summary>
	/// Start already saved RateUs as 1 when it showed the dialog, so this button and rateuslater
	/// end in the same saved state.
	/// </summary>
	public void rateusnow()
	{
		PlayerPrefs.SetInt ("RateUs",1);
		dialog.SetActive (false);
	}
}
