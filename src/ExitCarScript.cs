/*
 * Handles leaving the bus and the end-of-level sequence. ExitCarClicked moves control from the
 * vehicle to the on-foot player: it hides the speedometer and game buttons, points the camera at
 * playerCom, makes all four vehicle bodies kinematic and places the player at the exit spot for
 * the selected bus. After the challan dialogue, OkButtonclicked closes it through
 * ChallanPositionScript, silences gameplay sound and shows the dance dialog a second later. Either
 * answer schedules Gamecomplete, which hands over to GameplayScript.ShowGameComplete.
 */
using UnityEngine;

public class ExitCarScript : MonoBehaviour
{
    /// <summary>
    /// Exit spots matched to "SelectedBus" values 1 to 4.
    /// </summary>
    public Transform playerPos1;
    public Transform playerPos2;
    public Transform playerPos3;
    public Transform playerPos4;
    public GameObject player;
    public GameObject joystick;
    public Rigidbody carKinematic1;
    public Rigidbody carKinematic2;
    public Rigidbody carKinematic3;
    public Rigidbody carKinematic4;
    public GameObject playerCom;
    public GameObject exitCarButton;
    public GameObject PlayerAnimator;
    public RuntimeAnimatorController  DancerAnimator;
    public GameObject FakePoliceMan;
    /// <summary>
    /// ChallanPositionScript hides this when the challan trigger fires.
    /// </summary>
    public GameObject MyJoystick;
    public AudioSource GPsound;
    public AudioSource Dancesound;

    public GameObject DanceDialog;
    public GameObject speedmeter;

    //	Use this for initialization
    void Start ()
	{
       
    }


	public void ExitCarClicked ()
	{
        speedmeter.SetActive(false);
        print ("Exit Car button Clicked");
		player.SetActive (true);
		joystick.SetActive (true);
		exitCarButton.SetActive (false);
        FindObjectOfType<EVP.VehicleCameraController>().target = playerCom.transform;
        FindObjectOfType<EVP.VehicleCameraController>().smoothFollowSettings.followVelocity=false;
        FindObjectOfType<GameplayScript>().HideGameButtons();
        // Kinematic bodies are no longer moved by physics, so the vehicles stay put while the
        // player is on foot.
        carKinematic1.GetComponent<Rigidbody>().isKinematic =true;
        carKinematic2.GetComponent<Rigidbody>().isKinematic =true;
        carKinematic3.GetComponent<Rigidbody>().isKinematic =true;
        carKinematic4.GetComponent<Rigidbody>().isKinematic =true;

        // Defaults to 1. A value outside 1 to 4 leaves the player where it was.
        int busNo = PlayerPrefs.GetInt("SelectedBus", 1);
        if (busNo == 1)
        {
			player.transform.position = playerPos1.transform.position;
        }
        else if(busNo == 2)
        {
			player.transform.position = playerPos2.transform.position;
        }
        else if (busNo == 3)
        {
			player.transform.position = playerPos3.transform.position;
        }

		else if (busNo == 4)
		{
			player.transform.position = playerPos4.transform.position;
		}
    }
    public void CarKinematicFalse()
    {
        // Undoes the freeze from ExitCarClicked so the vehicles respond to physics again.
        carKinematic1.GetComponent<Rigidbody>().isKinematic = false;
        carKinematic2.GetComponent<Rigidbody>().isKinematic =false;
        carKinematic3.GetComponent<Rigidbody>().isKinematic =false;
        carKinematic4.GetComponent<Rigidbody>().isKinematic =false;
    }
    public void OkButtonclicked()
    {

        FindObjectOfType<ChallanPositionScript>().DialougeBoxFalse();
        GPsound.enabled = false;
        Invoke("ShowDancingDialog", 1f);
    }
    void ShowDancingDialog()
    {
        DanceDialog.SetActive(true);
    }
    public void DanceDialogYesButtonClicked()
    {
        // The 18 second timer starts before the dance, which begins 1 second later, so completion
        // comes about 17 seconds into the dance.
        InvokeGameCompleteAfterDance();
        DanceDialog.SetActive(false);
        Invoke("StartDance",1f);
    }
    public void DanceDialogNoButtonClicked()
    {
        InvokeGameCompleteWithoutDance();
        DanceDialog.SetActive(false);
    }
    void StartDance()
    {
        Dancesound.enabled = true;
        // Detaches "Harry" from PlayerAnimator so it stays active when PlayerAnimator is turned
        // off; the fake policeman takes the animator's position.
        PlayerAnimator.transform.Find("Harry").gameObject.transform.parent = null;
        FakePoliceMan.SetActive(true);
       FakePoliceMan.transform.position = PlayerAnimator.transform.position;
       PlayerAnimator.SetActive(false);
    }
    public void InvokeGameCompleteAfterDance()
    {
        Invoke("Gamecomplete",18f);
    }
    public void InvokeGameCompleteWithoutDance()
    {
        Invoke("Gamecomplete", 2f);
    }
    public void Gamecomplete()
    {

        FindObjectOfType<GameplayScript>().ShowGameComplete();
    }
}
