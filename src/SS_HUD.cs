/*
 * Passes pointer input to the GameManager: while the left button is held over a collider named
 * with "Shoot", CursorPos follows the pointer's world point, and releasing the button sets
 * ShootLaser.
 */
using UnityEngine;

public class SS_HUD : MonoBehaviour
{
    public GameManager gameManager;


    private void OnEnable()
    {
        // Looked up again on each enable, replacing any Inspector value.
        gameManager = FindObjectOfType<GameManager>();
    }
    void Update()
    {
        RaycastHit hitInfo;
        if (Input.GetMouseButton(0))
        {
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hitInfo))
            {
              if( hitInfo.collider.name.Contains("Shoot"))
                {
                    gameManager.CursorPos = Camera.main.ScreenToWorldPoint(Input.mousePosition) + new Vector3(0f, 0f, 10f);
                }
            }
        }
        // Fires on any release, whether or not the press was over the Shoot collider.
        if (Input.GetMouseButtonUp(0))
        {
            gameManager.ShootLaser = true;
        }
    }	
}
