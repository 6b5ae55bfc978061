/*
 * On each checkpoint trigger, adds five to the shared TimeTrialScript.currenttime, activates a
 * child of the "checkpoints" object, and hides and detaches the checkpoint that was passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckPointScript : MonoBehaviour {
    public int checkpointcount;
    GameObject checkpointParent;
	// Use this for initialization
	void Start () {
        checkpointcount = 0;
        checkpointParent = GameObject.Find("checkpoints");
    }
    public void enableNextCheckPoint()
    {
        if (checkpointcount < checkpointParent.transform.childCount)
        {
            checkpointParent.transform.GetChild(checkpointcount).gameObject.SetActive(true);
        }
        // Trace: OnTriggerEnter raises the count from 0 to 1, child 1 is activated, and the count
        // drops back to 0. Detaching the passed checkpoint afterwards shifts the remaining
        // children down, so index 1 again means the one after the first.
        checkpointcount--;
    }

    void OnTriggerEnter( Collider other)
    {
        if (other.gameObject.tag.Equals("checkpoint"))
        {
             TimeTrialScript.currenttime = TimeTrialScript.currenttime + 5;
            checkpointcount++;
            enableNextCheckPoint();
            other.transform.parent.gameObject.SetActive(false);
            other.transform.parent.gameObject.transform.parent = null;
        }
    }
}
