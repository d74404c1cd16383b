/*
 * Hides this GameObject once it has stayed active longer than Timetodeactive seconds, restarting
 * the count on each enable.
 */
using UnityEngine;

public class SS_DeactiveOnEnable : MonoBehaviour
{
    float t;
    public float Timetodeactive = 1;

    private void OnEnable()
    {
        t = 0;
    }

    private void Update()
    {
        t += Time.deltaTime;
        if(t > Timetodeactive)
        {
            gameObject.SetActive(false);

        }
    }
}
