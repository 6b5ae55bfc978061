/*
 * While an object tagged Player is inside this trigger, each physics step pushes the car rigidbody
 * along this object's backward direction with a force of one million. Leaving the trigger stops
 * the push.
 */
using UnityEngine;

public class CanonHitScript : MonoBehaviour {
    public Rigidbody car;
    bool iscanon;
	// Use this for initialization
	void Start () {
        iscanon = false;
    }

    void FixedUpdate()
    {
        if (iscanon)
        {
            car.AddForce(transform.forward * -1000000);
        }
    }
	 void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            iscanon = true;
            print("canon hit");
            
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            iscanon = false;           
        }
    }
}
