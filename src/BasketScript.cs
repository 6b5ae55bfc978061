/*
 * Counts baskets that enter this object's trigger. Each basket gets the check material and is
 * untagged so it counts only once, and the counter text is updated. On the third basket the game
 * buttons are hidden and GameplayScript is asked to show completion three seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class BasketScript : MonoBehaviour {

    int totalbasket;
    public Text basketCount;
    public Material basketcheck;
    public int totalbasketcount;
    // Use this for initialization
    void Start () {
        totalbasket = 0;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("basket"))
        {
            other.gameObject.transform.parent.GetChild(0).GetComponent<MeshRenderer>().material = basketcheck;
            other.gameObject.tag = "Untagged";
            // totalbasket starts at 0 and is 2 after two baskets, so the third basket ends the
            // level without updating the text.
            if (totalbasket == 2)
            {
                Invoke("ShowGameComplete", 3f);
                FindObjectOfType<GameplayScript>().HideGameButtons();
            }
            else
            {
                totalbasket++;
                basketCount.text = totalbasket + " /"+totalbasketcount;
            }
        }
    }
	public void ShowGameComplete()
    {
        FindObjectOfType<GameplayScript>().ShowGameComplete();
    }

}
