/*
 * Keeps the object fixed in place until something hits it, then hands it to physics and
 * deactivates it three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RGBController : MonoBehaviour {

    Rigidbody rig;

    // Use this for initialization
    void Start()
    {
        rig = GetComponent<Rigidbody>();
        rig.isKinematic = true;

    }

    void OnCollisionEnter(Collision coll)
    {
        // Each collision starts another timer, and the first one to finish deactivates the object.
        rig.isKinematic = false;
        StartCoroutine(Destroyer());
    }

    IEnumerator Destroyer()
    {
        yield return new WaitForSeconds(3f);
        gameObject.SetActive(false);
    }
}
