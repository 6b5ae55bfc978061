/*
 * Lets the player on foot get into the car. While a "sitcar" collider is in this trigger the enter
 * button is shown. Clicking it turns on the speedometer, points the vehicle camera at the selected
 * car's com object with velocity following, and shows the driving buttons. It then hides the
 * joystick, player and enter button, shows the exit button and has ExitCarScript release the car
 * from kinematic.
 */
using UnityEngine;
using EVP;
using UnityEngine.UI;

public class PlayerSitInCar : MonoBehaviour {

    public GameObject carCom1;
    public GameObject carCom2;
    public GameObject carCom3;
    public GameObject carCom4;
    public GameObject player;
    public GameObject enterCarButton;
    public GameObject joystick;
    public GameObject exitButton;
    // Use this for initialization
    void Start () {
		
	}
    void OnTriggerEnter(Collider other)
    {
        // The check uses the first collider found on the entering object or its children, not
        // necessarily other itself.
        if (other.gameObject.GetComponentInChildren<Collider>().tag.Equals("sitcar"))
        {
            enterCarButton.SetActive(true);
            print("here");
        }
    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.GetComponentInChildren<Collider>().tag.Equals("sitcar"))
        {
            // The button is re-activated on each physics step while inside, so it reappears if
            // something else hid it during the stay.
            enterCarButton.SetActive(true);
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.GetComponentInChildren<Collider>().tag.Equals("sitcar"))
        {
            enterCarButton.SetActive(false);
        }
    }

    public void EnterButtonClicked()
    {
        FindObjectOfType<ExitCarScript>().speedmeter.SetActive(true);
        // SelectedBus defaults to 1. Outside 1 to 4 the camera target stays unchanged, but the
        // rest of the switch still happens.
        int selectedCar = PlayerPrefs.GetInt("SelectedBus", 1);
        if (selectedCar == 1)
        {
            FindObjectOfType<VehicleCameraController>().target = carCom1.transform;
            FindObjectOfType<VehicleCameraController>().smoothFollowSettings.followVelocity = true;
        }
        else if (selectedCar == 2)
        {
            FindObjectOfType<VehicleCameraController>().target = carCom2.transform;
            FindObjectOfType<VehicleCameraController>().smoothFollowSettings.followVelocity = true;
        }
        else if (selectedCar == 3)
        {
            FindObjectOfType<VehicleCameraController>().target = carCom3.transform;
            FindObjectOfType<VehicleCameraController>().smoothFollowSettings.followVelocity = true;
        }
        else if(selectedCar == 4)
        {
            FindObjectOfType<VehicleCameraController>().target = carCom4.transform;
            FindObjectOfType<VehicleCameraController>().smoothFollowSettings.followVelocity = true;
        }

       FindObjectOfType<GameplayScript>().ShowGameButtons();
       joystick.SetActive(false);
       player.SetActive(false);
       enterCarButton.SetActive(false);
       exitButton.SetActive(true);
        FindObjectOfType<ExitCarScript>().CarKinematicFalse();
    }
}
