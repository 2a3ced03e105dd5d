/*
 * Moves the bus forward while its motor flag is on, turns its yaw at a rate set through Rotate,
 * and reports to the scene's EventManager: points for time in the air and for walls hit, and game
 * over once it drops below y -5.
 */
using UnityEngine;

public class BusController : MonoBehaviour
{
    Rigidbody _rig;

    [SerializeField]
    bool motor = false;
    EventManager manager;
    Quaternion myRotation;
    float yRotation;
    public bool Motor{set{motor = value;}}

    [SerializeField]
    float moveSpeed = 50f;
    float rotateSpeed = 45f, timer = 1f;
    int rotateRate;
    bool rotate;
    Vector3 rotation;
    float x,y,z;

	// Use this for initialization
	void Start () {

        // Start needs an object tagged Manager that carries an EventManager, because all scoring
        // and game-over calls go through this reference.
        manager = GameObject.FindGameObjectWithTag("Manager").GetComponent<EventManager>();
        _rig = gameObject.GetComponent<Rigidbody>();
	}

    public void Rotate(int r)
    {
        rotateRate = r;
        // Each call flips turning on or off, so two calls start and then stop it; with r = 1 the
        // yaw grows by 45 degrees per second.
        rotate = !rotate;
    }

    private void FixedUpdate()
    {

        // Below y -5 the bus counts as fallen off, so the motor stops and GameOver is called on
        // every physics step while it stays there.
        if (transform.position.y < -5f)
        {
            motor = false;
            manager.GameOver();
        }
        if(motor)
            transform.Translate(Vector3.forward * Time.deltaTime * moveSpeed);
        _rig.centerOfMass = new Vector3 (-0.6384287f, -0.5f, -1.07961f);
    }


    // Update is called once per frame
    void Update () {

        myRotation = transform.rotation;

        // Above y 2 the bus is airborne, so the motor is off and 25 points are added after each
        // second of countdown; about 3 seconds in the air earns 75.
        if (transform.position.y > 2f)
        {
            motor = false;
            if (timer > 0)
                timer -= Time.deltaTime;
            else
            {
                manager.AddScore(25);
                timer = 1f;
            }
        }

        else 
        {
            motor = true;
            // Only the yaw is replaced, by the stored yRotation, so pitch and roll keep whatever
            // physics gave them.
            transform.rotation = Quaternion.Euler(new Vector3(myRotation.eulerAngles.x, yRotation, myRotation.eulerAngles.z));
            if(rotate)
            yRotation += rotateRate * Time.deltaTime * rotateSpeed;
        }


        if (Input.GetKeyDown(KeyCode.Space))
        {
            _rig.AddForce(Vector3.up * 50000 * Time.deltaTime);
        }
	}

    void OnCollisionEnter(Collision coll)
    {
        Debug.Log(coll.gameObject.name);

        switch (coll.gameObject.tag)
        {
            case "Wall":
                // Retagging the wall means each wall pays its 100 points only once.
                coll.gameObject.tag = "Untagged";
                manager.AddScore(100);
                break;
            case "Finish":
                // The motor comes back on only if pitch and roll are both zero, meaning the bus
                // landed upright.
                if(transform.rotation == Quaternion.Euler(0,transform.eulerAngles.y, 0))
                {
                    motor = true;
                }
                break;
            case "Jumper":
                motor = false;
                break;
        }
    }
}
