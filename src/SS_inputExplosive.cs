/*
 * Tracks which Stickman and which explosive object currently overlap this 2D trigger, stores them
 * in the linked SS_ParentExplosive's Stickman and Barrels fields, and clears those fields when
 * they leave.
 */
using UnityEngine;

public class SS_inputExplosive : MonoBehaviour {
    public SS_ParentExplosive parents;
    
    void OnTriggerEnter2D(Collider2D incoming)
    {
        Debug.Log(incoming.name);
        if (incoming.name.Contains("Stickman"))
        {
            parents.Stickman = incoming.gameObject;
        }

        if (incoming.name.Contains("Explosive"))
        {
            parents.Barrels = incoming.gameObject;
        }
    }

    void OnTriggerExit2D(Collider2D incoming)
    {
        if (incoming.name.Contains("Stickman"))
        {
            // Only one Stickman is held, so any Stickman leaving clears the field even if another
            // one is still inside.
            parents.Stickman = null;
        }

        if (incoming.name.Contains("Explosive"))
        {
            parents.Barrels = null;
        }
    }
}
