/*
 * Each frame draws a line from this object's position to the fixed point (10, 0, 0).
 */
using UnityEngine;

public class SS_line : MonoBehaviour
{

    LineRenderer lineRenderer;

    void Start()
    {
        lineRenderer = GetComponent<LineRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        lineRenderer.SetPosition(0, transform.position);
        // Both points are read in the LineRenderer's own space, so if useWorldSpace is off they
        // count as local.
        lineRenderer.SetPosition(1, new Vector3(10f, 0, 0));
    }




}
