/*
 * Drives the gameplay scene through a static instance. Start reads the control, Vehicle and Level
 * prefs to choose the control UI, activate one vehicle from BicycleList, place it at the level's
 * spawn point and load the level's time limit. Update keeps this object on the target and counts
 * time down. The outcome methods save Earning, Time and GameOver and load the GameOver scene that
 * FinalGameOver reads. Pause and skip set Time.timeScale to 0, and the resume and confirm buttons
 * set it back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;


public class HudCameraScript : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so it refers to the instance that woke most recently; GetPoints calls the
	/// outcome methods through it.
	/// </summary>
	public static HudCameraScript instance;
	
	public GameObject pauseMenu;
	public GameObject Vehicle;
	public GameObject OutSideCamera;
	
	public Transform target; 
	
	[HideInInspector]
	public GameObject CameraTarget;
	
	[HideInInspector]
	public bool isPause;
	[HideInInspector]
	public bool gameOver;
	
	[HideInInspector]
	public int cameraPosition;
	[HideInInspector]
	public bool startPosition;
	[HideInInspector]
	public bool endPosition;	
	
	[HideInInspector]
	public float mytime;
	[HideInInspector]
	public float timeBarValue;
	[HideInInspector]
	public float totalTime;
	
	[HideInInspector]
	public int earning;
	
	public Text timeRemaning;
	
	public AudioClip click;
	
	private bool isLevelSeven;
	public GameObject Loading;
	public GameObject loaderspawnobj;
	public GameObject Loader;
	public GameObject[] BicycleList;
	public List<GameObject> Spawnpoints=new List<GameObject>();
	public int levelpref;
	public bool istart;

	public LevelInfo[] levels;
	public GameObject car ;

	public GameObject Arrows;
	public GameObject steering;
	
	void Awake()
	{
		instance = this;
		CallingAdds.instance.intersetialload();
	}
	
	void Start()
	{
		// For control values other than 1 or 2, such as an unset 0, both control objects stay as
		// they were set in the scene.
		if(PlayerPrefs.GetInt("control")==1)
		{
			Arrows.SetActive(true);
			steering.SetActive(false);
		}
		if(PlayerPrefs.GetInt("control")==2)
		{
			steering.SetActive(true);
			Arrows.SetActive(false);
		}

		// Vehicle and Level are 1-based and must be at least 1: Vehicle 1 selects BicycleList[0].
		target=BicycleList[PlayerPrefs.GetInt("Vehicle")-1].transform;
		levelpref = PlayerPrefs.GetInt ("Level");
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		levels [levelpref - 1].EndPoint.transform.parent.gameObject.SetActive (true);
		Loader = BicycleList[PlayerPrefs.GetInt("Vehicle")-1];
		Loader.SetActive (true);
		car = Loader;
		// Children are gathered in hierarchy order, so child 0 of loaderspawnobj must be level 1's
		// spawn point, child 1 level 2's, and so on.
		for (int i=0; i<loaderspawnobj.transform.childCount; i++) {
			Spawnpoints.Add(loaderspawnobj.transform.GetChild(i).gameObject);
		}
		// The spawn pose is the first child of the level's spawn object; for example, level 3 uses
		// Spawnpoints[2].GetChild(0).
		Loader.transform.position = Spawnpoints [levelpref - 1].transform.GetChild (0).position;
		Loader.transform.rotation = Spawnpoints [levelpref - 1].transform.GetChild (0).rotation;
		timeRemaning.text = " "+(int)mytime+" Sec";
		mytime = levels [levelpref - 1].levelTime;
		// Starting at 1 and calling switchCameraFunction at once turns on the outside camera,
		// hides the vehicle's first child and leaves cameraPosition at 2.
		cameraPosition = 1;
		switchCameraFunction();
	}

	public void ResetCar1()
	{
		// Update copies the target's position onto this object every frame, so this lifts the
		// target three units above where it was last frame.
		target.position=new Vector3(transform.position.x,transform.position.y + 3.0f,transform.position.z);
	}

	public void skipLevelButtonClick()
	{
		playClickSound ();
		// With timeScale at 0, Time.deltaTime is 0, so the countdown in TimeCalcultion stops until
		// a button restores it to 1.
		Time.timeScale = 0;
	}
	public void objectiveokbutton()
	{
		Time.timeScale = 1;
	}
	
	/// <summary>
	/// Each call moves one step through a three-step cycle: 1 shows the outside camera and hides
	/// the vehicle's first child, 2 only advances the counter, and 3 reverses step 1 and returns to
	/// 1.
	/// </summary>
	public void switchCameraFunction()	
	{
		playClickSound();
		CameraTarget = GameObject.FindWithTag("MainCamera");
	
		switch (cameraPosition)
		{
			case 1 :
				OutSideCamera.SetActive(true);
				Loader.transform.GetChild(0).gameObject.SetActive(false);
				cameraPosition++;
				break;		
				
			case 2 : 
				cameraPosition++;
				break;
				
			case 3 : 					
				OutSideCamera.SetActive(false);
				Loader.transform.GetChild(0).gameObject.SetActive(true);
				cameraPosition=1;
				break;
		}
	}
	
	public void skipLevelyesButton()
	{
		Time.timeScale = 1;
		PlayerPrefs.SetString ("GameOver", "LevelSkipped");
		Application.LoadLevel ("GameOver");
	}
	
	public void skipLevelNoButton()
	{
		Time.timeScale = 1;
		resumeFunction ();
	}	
	
	void Update()
	{
		transform.position = target.position;
		
		TimeCalcultion ();
	}

	public void skipintro()
	{
		istart = true;
		OutSideCamera.SetActive(true);
		// Hides the second child of the current level's end-point parent, the object that Start
		// activated.
		levels [levelpref - 1].EndPoint.parent.transform.GetChild (1).gameObject.SetActive (false);
	}
	
	public void PauseButton()
	{
		playClickSound ();
		pauseFunction ();
	}
	
	public void NitroButtonClickedDown()
	{
		// FindObjectOfType searches the scene on every press and uses the first VehicleNitro it
		// finds.
		FindObjectOfType<VehicleNitro>().NitroButtonClickedDown1();
		
	}
	
	public void NitroButtonClickedUp()
	{
		FindObjectOfType<VehicleNitro>().NitroButtonClickedUp1();
		
	}
	
	private void playClickSound()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(click);
	}
	
	public void LevelComplete()
	{
		
		// Completion always saves a fixed earning of 300, and Time saves the remaining seconds
		// truncated, for example 42.7 saved as 42.
		PlayerPrefs.SetInt("Earning",300);
		PlayerPrefs.SetInt("Time",(int)mytime);
		PlayerPrefs.SetString("GameOver","LevelComplete");
		Application.LoadLevel("GameOver");
	}

	public void Levelfail()
	{
		
		PlayerPrefs.SetInt("Earning",0);
		PlayerPrefs.SetInt("Time",(int)mytime);
		PlayerPrefs.SetString("GameOver","Crash");
		Application.LoadLevel("GameOver");
	}
	void TimeOver()
	{
		gameOver = true;
		PlayerPrefs.SetInt("Earning",0);
		PlayerPrefs.SetInt("Time",0);
		PlayerPrefs.SetString("GameOver","TimeUp");
		Application.LoadLevel("GameOver");
	}
	
	public void restart()
	{
		CallingAdds.instance.unityadd();
		playClickSound();
		Time.timeScale=1;
		Loading.SetActive(true);
		StartCoroutine(Wait());	
	}		
	/// <summary>
	/// restart and Menu set timeScale back to 1 before starting these waits, because WaitForSeconds
	/// uses scaled time and would not finish while paused.
	/// </summary>
	IEnumerator Wait() 
	{
		yield return new WaitForSeconds(2.0f);
		Application.LoadLevel("Gameplay");
		
	}
	
	public void pauseFunction()
	{
		// An interstitial ad is requested before the game freezes and the pause menu opens.
		CallingAdds.instance.intersetial();
		
		isPause=true;
		
		Time.timeScale = 0;
		
		pauseMenu.SetActive (true);
	}
	
	public void Menu()
	{
		CallingAdds.instance.unityadd();
		playClickSound();
		Time.timeScale=1;
		Loading.SetActive(true);
		StartCoroutine(menuWait ());		
	}
	IEnumerator menuWait()
	{
		yield return new WaitForSeconds(2.0f);
		Application.LoadLevel("MainMenu");
	}
	
	public void resumeFunction()
	{
		isPause=false;
		
		pauseMenu.SetActive (false);
		
		Time.timeScale=1;
	}
	
	/// <summary>
	/// Counts down while mytime is at least 0 and shows whole seconds below 60, otherwise minutes
	/// and seconds; for example, 125.4 shows "2:05". Once mytime drops below 0, TimeOver is called.
	/// </summary>
	public void TimeCalcultion()
	{
		if (mytime >= 0) {
			mytime -= Time.deltaTime;
			
			if (mytime < 60) {
				timeRemaning.text = ((int)mytime).ToString () + "Sec";
			} else
				
			{
				string textTime = string.Format ("{0}:{1:00}", (int)mytime / 60, (int)mytime % 60);
				
				timeRemaning.text = textTime;
			}
			
		} else {
			TimeOver();
		}
	}
}
