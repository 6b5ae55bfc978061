using UnityEngine;

public class OffRoundAngle : MonoBehaviour {
    
    // Use this for initialization
    void Start ()
    {

    }
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("sitcar"))
        {
            FindObjectOfType<EVP.VehicleCameraController>().smoothFollowSettings.height = 2.81f;
        }
    }
}
