using UnityEngine;

public class ParkingboyScript : MonoBehaviour {

    // Shown when the hotel parking objective is accepted.
    public GameObject arrow;
}
