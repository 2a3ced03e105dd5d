using UnityEngine;

public class Wall : MonoBehaviour {
    public float strange;
    public Transform eyes;
    GameObject tmp;



    void OnCollisionEnter(Collision coll)
    {
       
        // The colliding object must carry a Rigidbody and a BusController. It is knocked up and
        // away from eyes, scaled by strange.
        tmp = coll.gameObject;

        eyes.LookAt(tmp.transform);
        tmp.GetComponent<Rigidbody>().AddTorque(eyes.up * strange);
        tmp.GetComponent<Rigidbody>().AddForce((eyes.forward + eyes.up) * strange);
        tmp.GetComponent<BusController>().Motor = false;
        tmp = null;
        

    }
}
