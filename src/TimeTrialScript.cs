using UnityEngine;

public class TimeTrialScript : MonoBehaviour {

    // The time-trial clock; each checkpoint passed adds 5 seconds.
    public static float currenttime;
}
