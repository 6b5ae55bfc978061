/*
 * Breaks barriers that enter this object's trigger. Both child pieces of each barrier are made
 * non-kinematic, tilted and pushed, and the barrier is untagged so it counts only once. The
 * counter text advances until the tenth barrier, which hides the game buttons and schedules the
 * completion screen three seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class BreakBarriersScript : MonoBehaviour {

    int totalBarriers;
    public Text barriersCount;
    public int totalbarrierscount;
    // Use this for initialization
    void Start () {
        totalBarriers = 0;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("barrier"))
        {
          
            other.gameObject.transform.GetChild(0).transform.gameObject.GetComponent<Rigidbody>().isKinematic = false;
           other.gameObject.transform.GetChild(1).transform.gameObject.GetComponent<Rigidbody>().isKinematic = false;
            other.gameObject.transform.GetChild(0).transform.localEulerAngles = new Vector3(330, 80, 0);
           other.gameObject.transform.GetChild(1).transform.localEulerAngles = new Vector3(330, 80, 0);
            // AddRelativeForce reads the vector in each piece's local space, but transform.forward
            // is this object's world forward, so the push direction also depends on the rotation
            // set just before.
            other.gameObject.transform.GetChild(0).GetComponent<Rigidbody>().AddRelativeForce(transform.forward * 100);
            other.gameObject.transform.GetChild(1).GetComponent<Rigidbody>().AddRelativeForce(transform.forward * 100);
            other.gameObject.tag = "Untagged";
            if (totalBarriers == 9)
            {
                Invoke("ShowGameComplete", 3f);
                FindObjectOfType<GameplayScript>().HideGameButtons();
            }
            else
            {
                totalBarriers++;
                barriersCount.text = totalBarriers + " /" + totalbarrierscount;
            }
        }
    }
    public void ShowGameComplete()
    {
        FindObjectOfType<GameplayScript>().ShowGameComplete();
    }
}
