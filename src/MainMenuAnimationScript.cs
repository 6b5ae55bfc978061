/*
 * Cycles four menu images, showing one at a time. Start calls playAnimation at once and then every
 * six seconds, and each call hides all four before activating the current one.
 */
using UnityEngine;

public class MainMenuAnimationScript : MonoBehaviour {
    public GameObject img1;
    public GameObject img2;
    public GameObject img3;
    public GameObject img4;
    int currentImg;
	// Use this for initialization
	void Start () {
        Time.timeScale = 1;
        currentImg = 1;
        InvokeRepeating("playAnimation", 0, 6);
	}
    void playAnimation()
    {
        HideAll();
        if (currentImg == 1)
        {
            img1.SetActive(true);
        }
        else if (currentImg == 2)
        {
            img2.SetActive(true);
        }
        else if (currentImg == 3)
        {
            img3.SetActive(true);
        }
        else if (currentImg == 4)
        {
            img4.SetActive(true);
        }
        // currentImg runs 1, 2, 3, 4 and wraps to 1 after 4, so the sequence repeats for as long
        // as the menu is open.
        currentImg++;
        if(currentImg>4)
        {
            currentImg = 1;
        }
    }
	void HideAll()
    {
        img1.SetActive(false);
        img2.SetActive(false);
        img3.SetActive(false);
        img4.SetActive(false);
    } // Update is called once per frame
	void Update () {
		
	}
}
