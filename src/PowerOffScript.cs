/*
 * When a collider whose name contains "Laser" enters the trigger, hides the electric effect and
 * both iron pins, switching the hazard off.
 */
using UnityEngine;

public class PowerOffScript : MonoBehaviour
{
    public GameObject Electriceffect;
    public GameObject iron_pin1;
    public GameObject iron_pin2;

    private void OnTriggerEnter2D(Collider2D incoming)
    {
        if (incoming.name.Contains("Laser"))
        {
            Electriceffect.SetActive(false);
            iron_pin1.SetActive(false);
            iron_pin2.SetActive(false);
        }
    }
}
