/*
 * Sets OpenDoor on this object's SS_OpenDoors when an object tagged "ball", or one named exactly
 * "TrigMan", enters the trigger.
 */
using UnityEngine;


public class DoorTriggerScript : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "ball" || col.gameObject.name == "TrigMan")
            gameObject.GetComponent<SS_OpenDoors>().OpenDoor = true;
    }
}
