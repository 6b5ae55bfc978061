using UnityEngine;

/// <summary>
/// Nitro on the driven vehicle: while the button is held, its Rigidbody is pushed forward.
/// </summary>
public class VehicleNitro : MonoBehaviour {
    public float nitroForce = 50000;
    bool isNitro;

    void FixedUpdate()
    {
        if (isNitro)
        {
            GetComponent<Rigidbody>().AddForce(transform.forward * nitroForce);
        }
    }
    public void NitroButtonClickedDown1()
    {
        isNitro = true;
    }
    public void NitroButtonClickedUp1()
    {
        isNitro = false;
    }
}
