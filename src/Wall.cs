/*
 * On any collision, points the eyes transform at the object that hit it, pushes and twists that
 * object up and away with a size set by strange, then turns off the bus motor.
 */
using UnityEngine;

public class Wall : MonoBehaviour {
    public float strange;
    public Transform eyes;
    GameObject bus;



    void OnCollisionEnter(Collision coll)
    {
       
        bus = coll.gameObject;

        eyes.LookAt(bus.transform);
        bus.GetComponent<Rigidbody>().AddTorque(eyes.up * strange);
        bus.GetComponent<Rigidbody>().AddForce((eyes.forward + eyes.up) * strange);
        bus.GetComponent<BusController>().Motor = false;
        bus = null;
        

    }
}
