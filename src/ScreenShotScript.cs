/*
 * Pressing F saves a screenshot named Image plus a counter kept in PlayerPrefs, so names continue
 * across runs, e.g. Image1.png then Image2.png. Each capture is taken at resolutionX times the
 * screen size.
 */
using UnityEngine;

public class ScreenShotScript : MonoBehaviour {

   private int imageName;
   public int resolutionX = 2;
    void Start()
    {
        imageName = PlayerPrefs.GetInt("ImageName");
    }
	void Update () {
        if(Input.GetKeyDown("f"))
        {
            imageName++;
            PlayerPrefs.SetInt("ImageName", imageName);

            print("meknvlkefnvldknv");
            Application.CaptureScreenshot("Image"+ imageName + ".png", resolutionX);
        }
	}
    void OnMouseDown()
    {
      
    }
}
