/*
 * When a collider tagged "challan" enters this trigger while the dialogue is hidden, it zeroes the
 * stored joystick values, hides the joystick held by ExitCarScript and shows the dialogue.
 * DialougeBoxFalse, called from ExitCarScript.OkButtonclicked, closes it, hides the parking path
 * and shows and animates the passenger.
 */
using UnityEngine;

public class ChallanPositionScript : MonoBehaviour
{
    public GameObject challanobjectivetext, challandialouge;
    public GameObject passengercharacter;
    public GameObject parkingpath;

    void Start()
    {

    }

    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {

        if (other.GetComponent<Collider>().tag.Equals("challan") && !challandialouge.activeInHierarchy)
        {
            PlayerPrefs.SetFloat("JoyStickValX", 0);
            PlayerPrefs.SetFloat("JoyStickValY", 0);
            FindObjectOfType<ExitCarScript>().MyJoystick.SetActive(false);
            print("joystick false");
            challandialouge.SetActive(true);




        }
    }
    public void DialougeBoxFalse()
    {
        challandialouge.SetActive(false);

        parkingpath.SetActive(false);

        passengercharacter.SetActive(true);
        passengercharacter.GetComponent<Animator>().enabled = true;
    }
}
