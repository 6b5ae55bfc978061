/*
 * Loops a flame on an Image: every 0.03 seconds it shows flame1 to flame4 in turn, then hides the
 * image and starts the cycle again.
 */
using UnityEngine;

using System.Collections;
using UnityEngine.UI;


public class FlameAnimation : MonoBehaviour 
{



	public Sprite flame1;
	public Sprite flame2;
	public Sprite flame3;
	public Sprite flame4;
	public Image Flame;
	private float time;
	// Use this for initialization
	void Start () 
	{
		
		time = 0.03f;
		StartCoroutine ( Flaming() );
	
	}


	/// <summary>
	/// One cycle is five waits, about 0.15 seconds.
	/// </summary>
	IEnumerator Flaming()
	{
		yield return new WaitForSeconds (time);
		Flame.enabled = true;
		Flame.sprite = flame1;

		yield return new WaitForSeconds (time);
		Flame.sprite = flame2;

		yield return new WaitForSeconds (time);
		Flame.sprite = flame3;

		yield return new WaitForSeconds (time);
		Flame.sprite = flame4;

		yield return new WaitForSeconds (time);
		Flame.enabled = false;

		// Starting a fresh coroutine as the last step makes the loop run for as long as this
		// object runs coroutines.
		StartCoroutine (Flaming());
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
