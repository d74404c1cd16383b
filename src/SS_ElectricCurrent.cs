/*
 * Turns off Electriceffect when a 2D collider whose object name contains "Trigger" enters this
 * trigger.
 */
using UnityEngine;

public class SS_ElectricCurrent : MonoBehaviour
{
    public GameObject Electriceffect;
    private void OnTriggerEnter2D(Collider2D incoming)
    {
        if (incoming.name.Contains("Trigger"))
        {
            Electriceffect.SetActive(false);
        }
    }
}
