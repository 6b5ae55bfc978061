/*
 * Manages the pause dialog and the steering control option. Start reads the saved Controls value,
 * defaulting to 2, and shows the matching tick: 1 for the steering wheel, 2 for left and right
 * buttons, 3 for tilt. Any other value leaves the ticks as placed in the scene. Each option button
 * sets the ticks and input objects, saves its value and sets the tilt state in
 * VehicleStandardInput. Pause freezes Time.timeScale and sets the static isGamePaused, and resume,
 * restart and home clear both.
 */
using UnityEngine;
using EVP;
using UnityEngine.UI;

public class PauseMenuScript : MonoBehaviour
{
    public GameObject PauseDialog;
    public static bool isGamePaused;

    public GameObject buttonsTick;
    public GameObject steeringTick;
    public GameObject TiltTick;

    public GameObject LeftButton;
    public GameObject RightButton;
    public GameObject buttonopotionimage;
    public GameObject steeringoptionimage;
    public GameObject Tiltoptionimage;
    public GameObject Steering;

    bool isplayeractive;
    // Use this for initialization
    void Start()
    {
        isGamePaused = false;
        // Only the ticks are set here. The steering wheel and buttons keep their scene state until
        // an option is clicked.
        int controlsType = PlayerPrefs.GetInt("Controls", 2);
        if (controlsType == 1)
        {
            steeringTick.SetActive(true);
            buttonsTick.SetActive(false);
            TiltTick.SetActive(false);
        }
        if (controlsType == 2)
        {
            steeringTick.SetActive(false);
            buttonsTick.SetActive(true);
            TiltTick.SetActive(false);
        }
        if (controlsType == 3)
        {
            steeringTick.SetActive(false);
            buttonsTick.SetActive(false);
            TiltTick.SetActive(true);
        }
    }

    public void ButtonsOptionClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        steeringTick.SetActive(false);
        buttonsTick.SetActive(true);
        TiltTick.SetActive(false);
        Steering.SetActive(false);
        LeftButton.SetActive(true);
        RightButton.SetActive(true);
        PlayerPrefs.SetInt("Controls", 2);
        VehicleStandardInput.istilt = false;
    }
    public void SteeringOptionClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        steeringTick.SetActive(true);
        buttonsTick.SetActive(false);
        TiltTick.SetActive(false);
        Steering.SetActive(true);
        LeftButton.SetActive(false);
        RightButton.SetActive(false);
        PlayerPrefs.SetInt("Controls", 1);
        VehicleStandardInput.istilt = false;
    }
    public void TiltOptionClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        steeringTick.SetActive(false);
        buttonsTick.SetActive(false);
        TiltTick.SetActive(true);
        Steering.SetActive(false);
        // Tilt goes through SetTilt on the scene's VehicleStandardInput, while the other two
        // options clear the static istilt flag directly.
        FindObjectOfType<VehicleStandardInput>().SetTilt();
        LeftButton.SetActive(false);
        RightButton.SetActive(false);
        PlayerPrefs.SetInt("Controls", 3);
    }
    public void ShowPauseDailog()
    {
        PauseDialog.SetActive(true);
        Time.timeScale = 0;
    }
    public void HidePauseDialog()
    {
        PauseDialog.SetActive(false);
        Time.timeScale = 1;
    }
    public void PauseButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        isGamePaused = true;
        ShowPauseDailog();
    }
    public void ResumeButtonClicked()
    {
        Time.timeScale = 1;
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        isGamePaused = false;
        HidePauseDialog();
    }
    public void RestartButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // Time.timeScale and static fields keep their values across scene loads, so both are reset
        // first. Otherwise the new scene would start frozen or marked as paused.
        isGamePaused = false;
        Time.timeScale = 1;
        // Application.loadedLevel is the current scene's build index, so this reloads the same
        // scene.
        Application.LoadLevel(Application.loadedLevel);
    }
    public void HomeButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        isGamePaused = false;
        Time.timeScale = 1;
        Application.LoadLevel("MainMenu");
    }
    public void playerisactive()
    {
     }
}
