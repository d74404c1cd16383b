using UnityEngine;

/// <summary>
/// Has no behaviour, because Start and Update are empty.
/// </summary>
public class RotateTo : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
