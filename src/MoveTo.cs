/*
 * Starts one iTween move toward MovePos at Start, in local or world space as isLocal sets, with
 * the chosen easing, loop type and duration in seconds.
 */
using UnityEngine;

public class MoveTo : MonoBehaviour
{
    public float TimeToCompleteTween;

    public iTween.LoopType looptype;
    public iTween.EaseType easetype;
    public bool isLocal;

    public Vector3 MovePos;

    // Start is called before the first frame update
    private void Start()
    {
        iTween.MoveTo(gameObject, iTween.Hash(
            "x", MovePos.x,
            "y", MovePos.y,
            "z", MovePos.z,
            "islocal", isLocal,
            "easetype", easetype,
            "looptype", looptype,
            "time", TimeToCompleteTween));
    }
}
