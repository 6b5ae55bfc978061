using UnityEngine;
using UnityEngine.UI;

public class LevelManagerScript : MonoBehaviour
{

    private GameObject LevelParent;
    public Text LevelText;

    void Start()
    {
        LevelParent = GameObject.Find("Levels");
        // CurrentLevel defaults to 1 when it was never saved.
        int SelectedLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
    }

    void Update()
    {

    }
}
