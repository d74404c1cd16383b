using UnityEngine;

public class ExplodeNearScript : MonoBehaviour
{
    public GameObject[] tins;

    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        // While CheckExplosion stays true, every listed tin is told to explode again on each
        // frame.
        if (GetComponent<newexplosion>().CheckExplosion)
        {
            for (var i = 0; i < tins.Length; i++)
            {
                tins[i].GetComponent<newexplosion>().Explode();
            }
        }
    }
}
