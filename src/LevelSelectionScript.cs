/*
 * Runs the level-select screen: buttons for levels up to "totalLevels", which GameplayScript
 * raises when the highest level is finished, are unlocked by hiding each button's first child.
 * Clicking a level stores its one-based number as "CurrentLevel" and loads BusSelection.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour
{

    private GameObject[] locks;
    private int selectedLevel;

    public Button[] levelButtons;
    private int unlockedLevels;


    void Start()
    {

        Time.timeScale = 1;
        locks = new GameObject[10];
        unlockedLevels = PlayerPrefs.GetInt("totalLevels", 1);
        SetLock();

        // selectedLevel keeps its default of 0 here, so entering this screen stores "CurrentLevel"
        // as 1.
        PlayerPrefs.SetInt("CurrentLevel", (selectedLevel + 1));
        Debug.Log("lockworking");
    }



    public void LevelButtonClicked(int level)
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // Buttons pass a zero-based index: level 0 stores 1, which later loads "Level1".
        PlayerPrefs.SetInt("CurrentLevel", (level + 1));

        GameObject.Find("Loading").GetComponent<Image>().enabled = true;
        Application.LoadLevel("BusSelection");
    }
    public void SelectButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
    }
    public void BackButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Application.LoadLevel("MainMenu");
    }
    public void SetLock()
    {

        // With totalLevels at 3, buttons 0 to 2 lose their lock child; the array length caps the
        // loop.
        for (int i = 0; i < unlockedLevels && i < levelButtons.Length; i++)
        {
            levelButtons[i].transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
