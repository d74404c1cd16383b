/*
 * Setting shoot to true spawns one bomb at spawnPt on the next frame and starts its timer through
 * SS_ParentBomb.starttime.
 */
using UnityEngine;

public class SS_Bomber : MonoBehaviour
{
    public Rigidbody2D Bombs;
    public bool shoot;

    public Transform spawnPt;

    // Update is called once per frame
    private void Update()
    {
        if (shoot)
        {
            // Clearing the flag first makes one request give exactly one bomb.
            shoot = false;
            var bomb = Instantiate(Bombs, spawnPt.position, spawnPt.rotation);
            bomb.GetComponent<SS_ParentBomb>().starttime = true;
        }
    }
}
