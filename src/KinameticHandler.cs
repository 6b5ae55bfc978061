/*
 * When an object tagged Player enters, releases this object's first two children to physics and
 * untags the entering object. It also advances a per-instance counter whose tenth hit hides the
 * game buttons and schedules the completion screen three seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class KinameticHandler : MonoBehaviour
{

    int totalBarriers;
    public Text barriersCount;
    public int totalbarrierscount;
    // Use this for initialization
    void Start()
    {

    }
    void Awake()
    {
        totalBarriers = 0;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            SetKinameticFalse();
            // From here on the entering object fails the Player check, so it cannot trigger this
            // handler again.
            other.gameObject.tag = "Untagged";
            if (totalBarriers == 9)
            {
                Invoke("ShowGameComplete", 3f);
                FindObjectOfType<GameplayScript>().HideGameButtons();
            }
            else
            {
                totalBarriers++;
                barriersCount.text = totalBarriers + " /"+ totalbarrierscount;
            }
        }
    }
    public void ShowGameComplete()
    {
        FindObjectOfType<GameplayScript>().ShowGameComplete();
    }
    void SetKinameticFalse()
    {

        transform.GetChild(0).transform.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        transform.GetChild(1).transform.gameObject.GetComponent<Rigidbody>().isKinematic = false;
    }
}
