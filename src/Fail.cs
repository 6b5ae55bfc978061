/*
 * When an object tagged Player touches or enters this object, shows the fail object and freezes
 * the game by setting Time.timeScale to 0. Both steps sit inside the loop over cars, so they
 * happen only if that array is non-empty.
 */
using UnityEngine;

public class Fail : MonoBehaviour
{

    public Transform[] cars;
    public GameObject fail;

    void OnCollisionEnter(Collision col)
    {
        if (col.transform.tag == "Player")
        {
            Debug.Log("Player");
            for (int i = 0; i < cars.Length; i++)
            {
                fail.SetActive(true);
                Time.timeScale = 0;
            }
        }
    }



    void OnTriggerEnter(Collider col)
    {
        if (col.transform.tag == "Player")
        {
            Debug.Log("Player");
            for (int i = 0; i < cars.Length; i++)
            {
                Debug.Log("INIT is working");
                fail.SetActive(true);
                Time.timeScale = 0;
            }
        }
    }
}
