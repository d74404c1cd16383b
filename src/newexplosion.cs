/*
 * Makes an object explode at most once. A ground collision or an outside Explode call plays the
 * explosion sound, spawns explosinefect, sets CheckExplosion, hides child 0 and enables
 * circleColliders. Trigger contacts send enemies into ragdoll through SetMoveble and set off
 * explosives by calling Explode on their parent's newexplosion.
 */
using UnityEngine;

public class newexplosion : MonoBehaviour
{
    public bool Charge;
    public bool CheckExplosion;
    public Vector3 forcedirection;
    private Rigidbody2D thisrigidbody;
    public float force;
    public GameObject bloodeffect;
    public GameObject explosinefect;
    private SoundController soundcontrol;
    private GameManager gameManager;
    public CircleCollider2D circleColliders;
    public Vector2 v;

    private bool used;

    // Start is called before the first frame update
    private void Start()
    {
        Charge = false;
        thisrigidbody = GetComponent<Rigidbody2D>();
        soundcontrol = FindObjectOfType<SoundController>();
        gameManager = FindObjectOfType<GameManager>();
        // The blast collider stays off until Explode, so it reaches nothing before detonation.
        circleColliders.enabled = false;
    }

    // Update is called once per frame
    private void Update()
    {
        // Copies the current velocity into the public field v every frame, where it shows in the
        // Inspector.
        v = thisrigidbody.velocity;
    }

    private void OnTriggerEnter2D(Collider2D incoming)
    {
        if (incoming.name.Contains("Enemy"))
        {
            incoming.transform.parent.GetComponent<EnemyCharacter>().SetMoveble();
        }


        if (incoming.name.Contains("Explosive"))

        {
            // Chained explosives call back into Explode, and there the used flag stops loops
            // between neighbours.
            incoming.transform.parent.GetComponent<newexplosion>().Explode();
        }
    }

    private void OnCollisionEnter2D(Collision2D incoming)
    {
        if (incoming.collider.name.Contains("Ground"))
        {
            Explode();
        }
    }

    /// <summary>
    /// Only the first call plays the sound, spawns an effect and hides the first child.
    /// </summary>
    public void Explode()
    {
        // Repeat calls from chained blasts or later ground hits return at once.
        if (used) return;
        used = true;
        if (FindObjectOfType<SoundController>())
            FindObjectOfType<SoundController>().ExplosionSound.Play();


        Instantiate(explosinefect, transform.position, Quaternion.identity);

        // ExplodeNearScript polls this flag every frame to detonate its listed tins.
        CheckExplosion = true;
        circleColliders.enabled = true;
        // Expects at least one child, which is hidden as the exploded visual.
        transform.GetChild(0).gameObject.SetActive(false);
    }
}
