using UnityEngine;

public class SS_OpenDoors : MonoBehaviour
{
    public GameObject DoorUp, DoorDown;

    public bool OpenDoor;
 

    void Start ()
    {
	
	}
	
	void Update ()
    {
        if (OpenDoor)
        {
            // Each frame closes a deltaTime * 10 share of the gap to 0; at 60 fps about 17% per
            // frame, nearing 0 without reaching it.
            DoorDown.transform.localScale = new Vector3(1, Mathf.Lerp(DoorDown.transform.localScale.y, 0, Time.deltaTime * 10), 1);
            DoorUp.transform.localScale = new Vector3(1, Mathf.Lerp(DoorUp.transform.localScale.y, 0, Time.deltaTime * 10), 1);
        }
    }
}
