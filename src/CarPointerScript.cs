/*
 * Keeps this object over the selected vehicle: Start takes the child of "Cars" at index
 * SelectedBus minus 1, and Update copies that car's x, z and yaw every frame while keeping its own
 * height and a fixed 90 degree z angle.
 */
using UnityEngine;

public class CarPointerScript : MonoBehaviour {

    private GameObject CarsParent;
    private GameObject SelectedCar;

	void Start () {
        CarsParent = GameObject.Find("Cars");
        // Defaults to 1 when nothing is stored, giving child index 0.
        int selectedBusValue = PlayerPrefs.GetInt("SelectedBus", 1);
        selectedBusValue -= 1;

        SelectedCar = CarsParent.transform.GetChild(selectedBusValue).gameObject;
    }

	void Update () {
         transform.position = new Vector3(SelectedCar.transform.position.x,transform.position.y,SelectedCar.transform.position.z);
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, SelectedCar.transform.eulerAngles.y, 90);
	}
}
