/*
 * While the left mouse button is held, a ray is cast from the main camera through the pointer, and
 * if it hits a collider whose name contains "Shoot", Cursor moves to the pointer's world point.
 */
using UnityEngine;
using UnityEngine.UI;

public class SS_DetectButton : MonoBehaviour {
    public Transform Cursor;

    void Update()
    {
        RaycastHit hitInfo;
        if(Input.GetMouseButton(0))
        {
            // Physics.Raycast finds only 3D colliders, so the Shoot object needs one.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hitInfo))
            {
              if( hitInfo.collider.name.Contains("Shoot"))
                {

                    // Input.mousePosition has z 0, so the converted point lies in the camera's own
                    // plane before the world z is shifted by 10.
                    Cursor.position = Camera.main.ScreenToWorldPoint(Input.mousePosition) + new Vector3(0f, 0f, 10f);
                }
            }
        }
    }
}
