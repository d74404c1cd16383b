/*
 * Static fields, one copy each for the whole program, holding a vertical input value and a pointer
 * position.
 */
using UnityEngine;

public class SS_InputController : MonoBehaviour
{
    
    public static float Vertical;
    public static Vector3 PointerPos;

}
