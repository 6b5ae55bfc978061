using UnityEngine;


public class EnableTrafficColliders : MonoBehaviour {
    public BoxCollider[] trafficCars;
	// Use this for initialization
	void Start () 
	{
        // Colliders are switched on one second after start. Every entry in trafficCars must be
        // assigned.
        Invoke("EnableBoxCollidersOfTrafficCars", 1);
    }
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    void EnableBoxCollidersOfTrafficCars()
    {
        foreach(BoxCollider b in trafficCars)
        {
            {
                b.enabled = true;
            }
        }
    }
}
