/*
 * Each frame logs whether the screen point (0, 24) hits the plane of myRectT as seen by the main
 * camera, and logs the resulting world point.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SS_Inputsc : MonoBehaviour
{

    public Camera MainCam;
    public RectTransform myRectT;
    Vector3 result;
    void Start()
    {
        MainCam = Camera.main;

    }

    void Update()
    {
        // Screen pixels are measured from the bottom-left corner.
        Vector2 posToCheck = new Vector2(0,24);
        Debug.Log(RectTransformUtility.ScreenPointToWorldPointInRectangle(myRectT, posToCheck, MainCam, out result));
        Debug.Log(result);
    }

}
