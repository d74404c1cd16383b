/*
 * Moves this object toward endObj or startObj every frame, and each laser collision swaps which
 * one is the target.
 */
using UnityEngine;

public class RodMovementScript : MonoBehaviour
{
    private bool endPosCheck;

    public GameObject startObj;
    public GameObject endObj;

    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        if (endPosCheck)
        {
            // Lerp with factor deltaTime closes that fraction of the remaining gap each frame,
            // about 1/60 at 60 fps. So the object eases in and keeps approaching without landing
            // exactly on the target.
            transform.position = Vector3.Lerp(transform.position, endObj.transform.position, 1 * Time.deltaTime);
        }
        else
        {
            transform.position = Vector3.Lerp(transform.position, startObj.transform.position, 1 * Time.deltaTime);
        }
    }

    private void OnCollisionEnter2D(Collision2D incoming)
    {
        if (incoming.collider.name.Contains("Laser"))
        {
            // Each laser hit flips the target, so a second hit sends the rod back toward startObj.
            if (!endPosCheck)
                endPosCheck = true;
            else
                endPosCheck = false;
        }
    }
}
