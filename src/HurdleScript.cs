/*
 * Deactivates every object in hurdles when any collider enters this trigger.
 */
using UnityEngine;

public class HurdleScript : MonoBehaviour {

	public GameObject[] hurdles;

	void Start () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		for (int i =0; i < hurdles.Length; i++) 
		{
						hurdles [i].SetActive (false);
				}
	}
}
