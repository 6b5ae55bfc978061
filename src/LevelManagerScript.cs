/*
 * Looks up the scene object named "Levels" in Start and keeps it in LevelParent.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManagerScript : MonoBehaviour
{

    private GameObject LevelParent;
    public Text LevelText;

    void Start()
    {
        LevelParent = GameObject.Find("Levels");
    }

    void Update()
    {

    }
}
