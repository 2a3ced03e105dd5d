/*
 * Keeps the camera rig at the Player-tagged object's position on every physics step and eases its
 * yaw toward the target's yaw every frame.
 */
using UnityEngine;

public class FollowCamera : MonoBehaviour {

    public GameObject target;
    [Range(0.01f, 20f)]
    public float rotateSpeed;
    float y;


	// Use this for initialization
	void Start () {
        target = GameObject.FindGameObjectWithTag("Player");
        y = transform.eulerAngles.y;

	}
	
    private void FixedUpdate()
    {
        transform.position = target.transform.position;
    }


	// Update is called once per frame
	void Update () {

        y = target.transform.eulerAngles.y;
        Quaternion rotation = Quaternion.Euler(transform.eulerAngles.x, y, transform.eulerAngles.z);
        // The blend factor is rotateSpeed times frame time, so a larger rotateSpeed makes the
        // camera catch up faster.
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, rotateSpeed * Time.deltaTime);
	}
}
