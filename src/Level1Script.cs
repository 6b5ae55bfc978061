/*
 * Counts box collisions with this object, untagging each box so it counts only once. Boxes 1 to 19
 * update the text, and the twentieth, found when totalbox is 19, hides the game buttons and shows
 * completion three seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level1Script : MonoBehaviour {

	int totalbox;
    public Text boxCount;
	// Use this for initialization
	void Start () {
        totalbox = 0;
	}
	void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.tag.Equals("box"))
        {
            other.gameObject.tag = "Untagged";
            if (totalbox == 19)
            {
                Invoke("ShowGameComplete",3f);
                FindObjectOfType<GameplayScript>().HideGameButtons();
            }
            else
            {
                totalbox++;            
                boxCount.text = totalbox + " /20";
            }
        }
    }
    public void ShowGameComplete()
    {
        FindObjectOfType<GameplayScript>().ShowGameComplete();
    }
    }
