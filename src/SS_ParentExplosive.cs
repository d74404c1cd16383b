using UnityEngine;

/// <summary>
/// Sits on an explosive barrel beside its newexplosion. Its SS_inputExplosive zone keeps what is
/// inside; once the barrel has exploded, the stickman there falls and the other explosive goes too.
/// </summary>
public class SS_ParentExplosive : MonoBehaviour
{
    public GameObject Stickman;
    public GameObject Barrels;
    private bool done;

    private void Update()
    {
        if (!done && GetComponent<newexplosion>().CheckExplosion)
        {
            done = true;
            if (Stickman)
                Stickman.GetComponent<EnemyCharacter>().SetMoveble();
            if (Barrels)
                Barrels.GetComponentInParent<newexplosion>().Explode();
        }
    }
}
