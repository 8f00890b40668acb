// Stand-in for the vehicle-physics package's MobileInput and VehicleParent: no driving model; the
// vehicle's speed and direction come from its Rigidbody's velocity, which the host sets.
using UnityEngine;

public class VehicleParent : MonoBehaviour
{
    public float velMag;
    public bool reversing;

    void Update()
    {
        Vector3 v = GetComponent<Rigidbody>().velocity;
        velMag = v.magnitude;
        reversing = Vector3.Dot(v, transform.forward) < 0;
    }
}

public class MobileInput : MonoBehaviour
{
    // The vehicle that is active now.
    public VehicleParent vb => FindObjectOfType<VehicleParent>();
}
