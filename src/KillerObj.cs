using UnityEngine;

public class KillerObj : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    private void OnTriggerEnter2D(Collider2D incoming)
    {
        if (incoming.name.Contains("Enemy"))
        {
            // Dead already counts the kill. SetMoveble then does nothing because dead is set, and
            // this Instantiate adds a second blood effect.
            incoming.transform.parent.GetComponent<EnemyCharacter>().Dead(incoming.transform.position,
                Quaternion.identity, incoming.transform);
            Instantiate(FindObjectOfType<GameManager>().BloodEffect, incoming.transform.position, Quaternion.identity,
                incoming.transform);
            incoming.transform.parent.GetComponent<EnemyCharacter>().SetMoveble();
        }
    }
}
