/*
 * Spins the object each frame by RotationSpeed degrees per second on each axis, in local space.
 */
using UnityEngine;

public class SS_move : MonoBehaviour {
    public Vector3 RotationSpeed;

    void Start ()
    {
	    
	}
	void Update () {
        transform.Rotate(Time.deltaTime * RotationSpeed.x, Time.deltaTime * RotationSpeed.y, Time.deltaTime * RotationSpeed.z);
    }
}
