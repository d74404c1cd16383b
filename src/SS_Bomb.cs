/*
 * Tells its SS_ParentBomb which stickman and which box are inside this trigger. It stores the
 * entering object and clears the field on exit.
 */
using UnityEngine;

public class SS_Bomb : MonoBehaviour
{
    public SS_ParentBomb parents;

    private void OnTriggerEnter2D(Collider2D incoming)
    {
        // Logs the name of every collider that enters, matched or not.
        Debug.Log(incoming.name);
        if (incoming.name.Contains("Stickman"))
        {
            parents.StickMan = incoming.gameObject;
        }

        if (incoming.name.Contains("Box"))
        {
            parents.Boxes = incoming.gameObject;
        }
    }

    private void OnTriggerExit2D(Collider2D incoming)
    {
        if (incoming.name.Contains("Stickman"))
        {
            // Any matching object leaving clears the field, even if another one of its kind is
            // still inside, since only one reference is kept.
            parents.StickMan = null;
        }

        if (incoming.name.Contains("Box"))
        {
            parents.Boxes = null;
        }
    }
}
