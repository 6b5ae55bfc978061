/*
 * When this object starts, restores normal time, plays the click sound, activates GameplayScript's
 * skip button, sets the shared isGameStarted flag and hides the objective dialog. The OK button
 * hides the dialog again and restores time scale.
 */
using UnityEngine;

public class ObjectiveDialogScript : MonoBehaviour {
    public GameObject ObjectiveDialog;

    // Use this for initialization
    void Start () {
        Time.timeScale = 1;
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        FindObjectOfType<GameplayScript>().skipbutton.SetActive(true);
        GameplayScript.isGameStarted = true;
        HideObjectiveDialog();
	}
    public void ShowObjectiveDialog()
    {
        ObjectiveDialog.SetActive(true);
    }
    public void HideObjectiveDialog()
    {
        ObjectiveDialog.SetActive(false);
    }
    public void OkButtonClicked()
    {
        Time.timeScale = 1;
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        HideObjectiveDialog();
    }

}
