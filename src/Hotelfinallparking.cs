/*
 * Handles final parking. While a "sitcar" car stays in this trigger, a fill image grows at one
 * unit per second. Once it is full, every frame the selected car is made kinematic and its com
 * object turned, and the game buttons, velocity camera following, fill image and "parking path"
 * child are switched off. Completion is scheduled once, six seconds later, and leaving the trigger
 * resets the fill and stops the per-frame block.
 */
using UnityEngine;
using UnityEngine.UI;
using EVP;

public class Hotelfinallparking : MonoBehaviour {
    public Image parkingimage;
    bool Isfinalparking;
    bool isCompleteInvoked;
    public GameObject car1;
    public GameObject car2;
    public GameObject car3;
    public GameObject car4;
    public GameObject car1com;
    public GameObject car2com;
    public GameObject car3com;
    public GameObject car4com;

    // Use this for initialization
    void Start () {		
        
	}
	
	// Update is called once per frame
	void Update () {
		if(parkingimage.fillAmount<1 && Isfinalparking)
        {
            parkingimage.fillAmount = parkingimage.fillAmount + Time.deltaTime * 1;     
        }
        if (parkingimage.fillAmount >= 1 && Isfinalparking)
        {
            int selectedCar = PlayerPrefs.GetInt("SelectedBus", 1);
            if (selectedCar == 1)
            {
                car1.GetComponent<Rigidbody>().isKinematic = true;
                // Adds 0.5 degrees of yaw on each frame the full branch runs, so the turn speed
                // follows the frame rate, e.g. 30 degrees per second at 60 frames.
                car1com.transform.eulerAngles = new Vector3(car1com.transform.eulerAngles.x, car1com.transform.eulerAngles.y + 0.5f, car1com.transform.eulerAngles.z);
            }
            else if (selectedCar == 2)
            {
                car2.GetComponent<Rigidbody>().isKinematic = true;
                car2com.transform.eulerAngles = new Vector3(car2com.transform.eulerAngles.x, car2com.transform.eulerAngles.y + 0.5f, car2com.transform.eulerAngles.z);
            }
            else if (selectedCar == 3)
            {
                car3.GetComponent<Rigidbody>().isKinematic = true;
                car3com.transform.eulerAngles = new Vector3(car3com.transform.eulerAngles.x, car3com.transform.eulerAngles.y + 0.5f, car3com.transform.eulerAngles.z);
            }
            else if (selectedCar == 4)
            {
                car4.GetComponent<Rigidbody>().isKinematic = true;
                car4com.transform.eulerAngles = new Vector3(car4com.transform.eulerAngles.x, car4com.transform.eulerAngles.y + 0.5f, car4com.transform.eulerAngles.z);
            }
            FindObjectOfType<GameplayScript>().HideGameButtons();
            FindObjectOfType<VehicleCameraController>().smoothFollowSettings.followVelocity = false;
            parkingimage.enabled = false;
            gameObject.transform.Find("parking path").gameObject.SetActive(false);
            // The full branch repeats every frame, so this flag stops Invoke from stacking one
            // completion call per frame.
            if (!isCompleteInvoked)
            {
                isCompleteInvoked = true;
                Invoke("ShowgameComplete", 6f);
            }
        }
    }
    void OnTriggerEnter(Collider other)
    {
        // GetComponentInChildren searches the entering object and its children, so the tag check
        // uses the first collider found there, not necessarily other itself.
        if (other.gameObject.GetComponentInChildren<Collider>().tag.Equals("sitcar"))
        {
            parkingimage.enabled = true;
            Isfinalparking = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.GetComponentInChildren<Collider>().tag.Equals("sitcar"))
        {
            Isfinalparking = false;
            parkingimage.fillAmount = 0;
            parkingimage.enabled = false;
        }
    }

	public void ShowgameComplete()
    {
        FindObjectOfType<GameplayScript>().ShowGameComplete();
    }
}
