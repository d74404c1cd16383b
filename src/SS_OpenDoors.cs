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
            float l = Mathf.Lerp(1, 0, Time.deltaTime * 5);
            // Moves a tenth-per-second fraction toward 0; at 60 fps about 17% per frame, nearing 0
            // without reaching it.
            DoorDown.transform.localScale = new Vector3(1, Mathf.Lerp(DoorDown.transform.localScale.y, 0, Time.deltaTime * 10), 1);
            DoorUp.transform.localScale = new Vector3(1, Mathf.Lerp(DoorUp.transform.localScale.y, 0, Time.deltaTime * 10), 1);
        }
    }
}
