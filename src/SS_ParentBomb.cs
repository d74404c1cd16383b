using UnityEngine;

/// <summary>
/// A dropped bomb. Once starttime is set its fuse runs for time seconds; then it knocks down the
/// stickman and breaks the box that its SS_Bomb zone holds, and is gone.
/// </summary>
public class SS_ParentBomb : MonoBehaviour
{
    public bool starttime;
    public float time = 2f;
    public GameObject StickMan;
    public GameObject Boxes;
    private float fuse;

    private void Update()
    {
        if (!starttime)
            return;
        fuse += Time.deltaTime;
        if (fuse >= time)
        {
            starttime = false;
            FindObjectOfType<SoundController>().ExplosionSound.Play();
            if (StickMan)
                StickMan.GetComponent<EnemyCharacter>().SetMoveble();
            if (Boxes)
            {
                // Broken as a bullet breaks a box.
                Boxes.SetActive(false);
                Instantiate(FindObjectOfType<GameManager>().BoxDestroyEffecrt, Boxes.transform.position, Quaternion.identity);
            }

            Destroy(gameObject);
        }
    }
}
