using UnityEngine;
public class CameraAngleScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("sitcar"))
        {
            FindObjectOfType<EVP.VehicleCameraController>().smoothFollowSettings.height = -5f;
        }
    }
}
