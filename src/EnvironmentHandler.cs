using UnityEngine;

public class EnvironmentHandler : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	public void BackButtonClicked()
	{
		Application.LoadLevel ("MainMenu");
	}
	public void EnvironmentButtonClicked(int index)
	{
        // Kept in a static field so it survives the scene load. It is not saved, so it returns to
        // 1 after an app restart.
        GameConstants.enviormentNo = index;
		Application.LoadLevel ("BusSelection");

	}
}
