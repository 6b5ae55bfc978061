/*
 * Handles the level selection buttons. Start restores normal time after a pause or fail. A level
 * button stores its index plus one as CurrentLevel (index 0 saves 1), shows the loading image and
 * loads the environment selection scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionScriptScroll : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;
    }
    public void LevelButtonClicked(int level)
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("CurrentLevel", (level + 1));
        GameObject.Find("Loading").GetComponent<Image>().enabled = true;
        Application.LoadLevel("Environment Selection");
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void BackButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Application.LoadLevel("MainMenu");
    }

}
