using UnityEngine;

public class CollisionDetection : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
	}
	/// <summary>
	/// Logs every collision start and does nothing else.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		print ("Colliding");
	}
	// Update is called once per frame
	void Update () 
	{
		
	}
}
