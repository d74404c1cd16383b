/*
 * Drives a fired bullet. Collisions, matched by name, trigger buttons and explosives and break
 * boxes. Each frame a circle cast of radius 0.5 against msk finds enemies and destroyer objects.
 * The bullet removes itself after deactivateTime seconds or on certain hits. Its OnDestroy
 * decrements GameManager.currentShot, so each destroyed bullet uses up one shot.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour
{
    private GameManager gameManager;
    [SerializeField]
    private PhysicsMaterial2D thimat;
    private SoundController soundcontrol;
    private ContactPoint2D contact;
    /// <summary>
    /// Seconds the bullet has existed, built up from Time.deltaTime and compared with
    /// deactivateTime.
    /// </summary>
    private float currenttime;
    public LayerMask msk;
    public float deactivateTime = 3f;

    private void OnEnable()
    {
        soundcontrol = FindObjectOfType<SoundController>();
        gameManager = FindObjectOfType<GameManager>();
    }

    private void OnCollisionEnter2D(Collision2D incoming)
    {
        // The checks are separate ifs, so a collider whose name holds several of these substrings
        // gets every matching action. Destroy takes effect after the current frame, so later
        // checks still run.
        if (incoming.collider.name.Contains("ExpButt"))
        {
            incoming.gameObject.GetComponent<Expbutt>().Explode();
        }


        if (incoming.collider.name.Contains("Box"))
        {
            incoming.gameObject.SetActive(false);
            Instantiate(gameManager.BoxDestroyEffecrt, incoming.transform.position, Quaternion.identity);
            Destroy(gameObject);
        }

        if (incoming.collider.name.Contains("Explosive"))
        {
            Destroy(gameObject);
            incoming.transform.GetComponent<newexplosion>().Explode();
        }

        if (incoming.transform.name.Contains("Destroyer"))
        {
            Destroy(gameObject);
        }

        if (incoming.collider.name.Contains("Button"))
        {
            incoming.gameObject.GetComponent<Butt>().MoveObject();
        }
    }

    // Update is called once per frame
    private void Update()
    {
        currenttime += Time.deltaTime;

        if (currenttime > deactivateTime)
        {
            Destroy(gameObject);
        }

        // A distance of 0 makes the cast test only for overlap of a 0.5-radius circle at the
        // bullet's position, so the direction has no effect.
        RaycastHit2D hit = Physics2D.CircleCast(transform.position, .5f, Vector2.up, 0f, msk);

        if (hit.transform != null)
        {
            if (hit.transform.name.Contains("Enemy"))
            {
                // While the bullet overlaps an enemy its collider becomes a trigger and the bullet
                // passes through. The else branch makes it solid again once nothing overlaps.
                GetComponent<CircleCollider2D>().isTrigger = true;
                FindObjectOfType<SoundController>().StickmanhitSound.Play();
                // The blood effect is placed at hit.point and turned from up toward the surface
                // normal. EnemyCharacter ignores repeat calls.
                hit.transform.parent.GetComponent<EnemyCharacter>().Dead(hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal),
                    hit.transform);
            }

            if (hit.transform.name.Contains("Destroy"))
            {
                Destroy(gameObject);
            }

            if (hit.transform.name.Contains("Destroyer"))
            {
                Destroy(gameObject);
            }
        }
        else
        {
            Debug.DrawRay(transform.position, Vector3.right * .5f);
            Debug.DrawRay(transform.position, Vector3.up * .5f);
            GetComponent<CircleCollider2D>().isTrigger = false;
        }
    }

    private void OnDestroy()
    {
        // Runs however the bullet ends, whether by timeout or by a hit, so PlayerControl sees one
        // fewer shot.
        gameManager.currentShot--;
    }
}
