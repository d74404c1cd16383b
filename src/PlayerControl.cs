/*
 * Aims the cannon at GameManager.CursorPos, fires bullets on request and decides win or loss each
 * frame. Update turns CannonDir away from the cursor and spawns a copy of gameManager.bullet when
 * the cooldown, ShootLaser and shot count allow. It then raises game over if stickmen remain but
 * shots are spent, or game complete once none remain. Holding the left mouse button shows the
 * laser and cursor objects, and LateUpdate draws the aim line.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour
{
    public Transform CannonDir;
    public Transform Cursor;
    public Transform FirePos;
    [Range(.16f, .8f)] public float timeBetweenBirdSpawn;

    public GameManager gameManager;
    public Vector2 AngleDirection;
    public Transform[] pos;
    public LineRenderer linerend;

    public GameObject HandDirections;

    public SoundController SoundControl;
    public GameObject LazerObj;
    public GameObject cursor;

    private float currentFireTime;

    private Vector3 direction;

    private Vector2 centerpt;

    // Start is called before the first frame update
    private void Start()
    {
        SoundControl = FindObjectOfType<SoundController>();
        gameManager = FindObjectOfType<GameManager>();
        LazerObj.SetActive(false);
        cursor.SetActive(false);
    }

    // Update is called once per frame

    private void Update()
    {
        Cursor.position = gameManager.CursorPos;
        var aimDirection = new Vector2(Cursor.position.x - CannonDir.position.x,
            Cursor.position.y - CannonDir.position.y);

        // Setting right to the negated vector points local +X away from the cursor. For example, a
        // cursor to the right of the cannon makes it face left.
        CannonDir.right = -aimDirection;


        // Firing needs three things: the cooldown has passed, ShootLaser has been requested, and
        // shots remain beyond the bullets still in flight. Clearing ShootLaser makes one request
        // give one bullet.
        if (Time.timeSinceLevelLoad - currentFireTime > timeBetweenBirdSpawn && gameManager.ShootLaser &&
            gameManager.currentShot > FindObjectsOfType<BulletScript>().Length)
        {
            // Sound plays only when a SoundController exists in the scene.
            if (FindObjectOfType<SoundController>() != null)
            {
                SoundControl.ShootSound.Play();
            }

            gameManager.ShootLaser = false;

            var newbullet = Instantiate(gameManager.bullet);
            newbullet.SetActive(true);
            newbullet.transform.position = FirePos.position;
            newbullet.transform.rotation = HandDirections.transform.rotation;
            // The bullet leaves at speed 60 along FirePos's right axis, while its rotation is
            // copied from HandDirections.
            newbullet.GetComponent<Rigidbody2D>().velocity = FirePos.right * 60;
            // The cooldown counts from level load. For example, with timeBetweenBirdSpawn 0.3 and
            // a shot at 2.0, the next shot must wait until after 2.3.
            currentFireTime = Time.timeSinceLevelLoad;
        }

        // Bullets decrement currentShot when destroyed. So with 2 shots, 2 bullets gone and
        // enemies left, this raises game over. gameWinBool and gameOverbool keep each event from
        // firing after the other outcome.
        if (gameManager.StickManCount > 0 && gameManager.currentShot <= 0 && !gameManager.gameWinBool)
        {
            SS_GameEvents.OnGameOver(null, null);
        }
        else if (gameManager.StickManCount <= 0 && gameManager.currentShot >= 0 && !gameManager.gameOverbool)
        {
            SS_GameEvents.OnGameComplete(null, null);
        }

        if (Input.GetMouseButton(0))
        {
            LazerObj.SetActive(true);
            cursor.SetActive(true);
        }

        if (Input.GetMouseButtonUp(0))
        {
            LazerObj.SetActive(false);
            cursor.SetActive(false);
        }
    }

    private void LateUpdate()
    {
        // LateUpdate runs after every Update, so the line uses this frame's final positions of
        // pos[0] and pos[1].
        linerend.SetPosition(0, pos[0].position);
        linerend.SetPosition(1, pos[1].position);
    }

    private void OnCollisionEnter2D(Collision2D incoming)
    {
        // Touching anything whose name contains "Laser" or "Stickman" hides the player and ends
        // the game.
        if (incoming.collider.name.Contains("Laser") || incoming.collider.name.Contains("Stickman"))
        {
            gameObject.SetActive(false);
            SS_GameEvents.OnGameOver(null, null);
        }
    }

    private void OnDestroy()
    {
    }
}
