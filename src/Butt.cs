/*
 * Lets a button hit by a bullet release its linked Rigidbody2D by switching it from kinematic to
 * driven by physics.
 */
using UnityEngine;

public class Butt : MonoBehaviour
{
    public Rigidbody2D obj;

    public void MoveObject()
    {
        obj.isKinematic = false;
    }
}
