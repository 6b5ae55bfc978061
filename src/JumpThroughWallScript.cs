/*
 * Counts entries of objects tagged Player into this trigger. The first entry updates the wall
 * text, and the second hides the game buttons and schedules the completion screen three seconds
 * later.
 */
using UnityEngine;
using UnityEngine.UI;

public class JumpThroughWallScript : MonoBehaviour {

    int totalwalls;
    public int totalwallcount;
    public Text totalwallstext;
    // Use this for initialization
    void Start () {
        totalwalls = 0;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            // The entering object's tag is not changed, so re-entering the same trigger also
            // counts.
            if (totalwalls == 1)
            {
              
                Invoke("ShowGameComplete", 3f);
                FindObjectOfType<GameplayScript>().HideGameButtons();
                
            }
            else
            {
                totalwalls++;
                totalwallstext.text = totalwalls + " /"+ totalwallcount;
            }
        }
    }

    public void ShowGameComplete()
    {
        FindObjectOfType<GameplayScript>().ShowGameComplete();
    }
}
