/*
 * Flashes two lens flares like emergency lights: blueLight blinks the blue flare twice, 0.1
 * seconds on and 0.1 off, pauses 0.2 seconds and starts redLight, which does the same with the red
 * flare and starts blueLight again. Each half takes 0.5 seconds, so one full cycle takes 1 second.
 */
using UnityEngine;
using System.Collections;

public class LensFlayerHandlerScript : MonoBehaviour {

    public LensFlare car1BL;
    public LensFlare car1RL;

	// Use this for initialization
	void Start () {

        StartCoroutine(blueLight());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator blueLight()
    {

        
        
            car1BL.enabled = true;
            yield return new WaitForSeconds(0.1f);
            car1BL.enabled = false;
            yield return new WaitForSeconds(0.1f);
            car1BL.enabled = true;
            yield return new WaitForSeconds(0.1f);
            car1BL.enabled = false;
            yield return new WaitForSeconds(0.2f);

        StartCoroutine(redLight());
    }

    IEnumerator redLight()
    {

        
        
            car1RL.enabled = true;
            yield return new WaitForSeconds(0.1f);
            car1RL.enabled = false;
            yield return new WaitForSeconds(0.1f);
            car1RL.enabled = true;
            yield return new WaitForSeconds(0.1f);
            car1RL.enabled = false;
            yield return new WaitForSeconds(0.2f);

        StartCoroutine(blueLight());
    }

}
