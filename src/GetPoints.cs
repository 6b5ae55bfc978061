/*
 * When a collider tagged EndPoint or failcube enters this object's trigger, it waits two seconds,
 * then calls LevelComplete or Levelfail on HudCameraScript.instance.
 */
using UnityEngine;
using System.Collections;

public class GetPoints : MonoBehaviour {

	void Awake () {
	
	}
	
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag ("EndPoint")) {
			StartCoroutine(complete());


		}
		else if(other.gameObject.CompareTag ("failcube"))
		{
			StartCoroutine(fail());
		}

	}

	IEnumerator complete()
	{
		yield return new WaitForSeconds (2.0f);
		HudCameraScript.instance.LevelComplete ();
	}
	IEnumerator fail()
	{
		yield return new WaitForSeconds (2.0f);
		HudCameraScript.instance.Levelfail ();
	}
}
