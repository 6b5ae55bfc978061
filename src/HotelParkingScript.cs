/*
 * Runs the hotel drop-off step. While a car whose first collider is tagged "sitcar" stays in this
 * trigger, a fill image grows. When it is full, the selected car is frozen and the exit button,
 * parking boy path and objective dialogue appear. Leaving the trigger resets the fill and restores
 * the parking path, and the dialogue's OK handler enables the parking boy's arrow and box
 * collider.
 */
using UnityEngine;
using UnityEngine.UI;
using EVP;

public class HotelParkingScript : MonoBehaviour {
    public Image parkingimage;
    bool isparkingtrue;
    public Rigidbody car1;
    public Rigidbody car2;
    public Rigidbody car3;
    public Rigidbody car4;
    public GameObject parkingimageobject;
    public GameObject exitcarbutton;
    public GameObject hotelparkingpath;
    public GameObject hotelparkingobjectivedialouge;
    public GameObject parkingboypath;

    // Use this for initialization
    void Start () {		
        
	}
	
	// Update is called once per frame
	void Update () {
		// The fill rises by one per second, so the car must stay inside about a second. Image
		// clamps fillAmount to 1, so the equality check in PlayerParkingPostionTransform succeeds
		// on the frame the fill is reached, e.g. 0.98 plus 0.033 becomes 1.
		if(parkingimage.fillAmount<1 && isparkingtrue)
        {
            parkingimage.fillAmount = parkingimage.fillAmount + Time.deltaTime * 1;
            PlayerParkingPostionTransform();
        }
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.GetComponentInChildren<Collider>().tag.Equals("sitcar"))
        {
            parkingimage.enabled = true;
            isparkingtrue = true;          
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.GetComponentInChildren<Collider>().tag.Equals("sitcar"))
        {
            isparkingtrue = false;
            parkingimage.fillAmount = 0;
            parkingimage.enabled = false;
            parkingimageobject.SetActive(true);
            hotelparkingpath.SetActive(true);
            parkingboypath.SetActive(false);
        }
    }
    public void PlayerParkingPostionTransform()
    {
        if (parkingimage.fillAmount == 1)
        {
            FindObjectOfType<GameplayScript>().HideGameButtons();
            parkingimage.enabled = false;

            // SelectedBus defaults to 1. A value outside 1 to 4 freezes no car, but the rest of
            // the block still runs.
            int selectedCar = PlayerPrefs.GetInt("SelectedBus", 1);
            if (selectedCar == 1)
            {
                car1.isKinematic = true;
            }
            else if (selectedCar == 2)
            {
               car2.isKinematic = true;
            }
            else if (selectedCar == 3)
            {
                car3.isKinematic = true;
            }
            else if (selectedCar == 4)
            {
                car4.isKinematic = true;
            }
            parkingimageobject.SetActive(false);
            exitcarbutton.SetActive(true);
             hotelparkingpath.SetActive(false);
            parkingboypath.SetActive(true);            
            hotelparkingobjectivedialouge.SetActive(true);
        }
    }
   
    public void OKhotelparkingobjectivedialougeclicked()
    {
        FindObjectOfType<ParkingboyScript>().arrow.SetActive(true);
        hotelparkingobjectivedialouge.SetActive(false);
        FindObjectOfType<ParkingboyScript>().gameObject.GetComponent<BoxCollider>().enabled = true;
    }
}
