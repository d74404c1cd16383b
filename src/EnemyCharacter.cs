/*
 * Turns one stickman, built from kinematic body-part rigidbodies, into a loose ragdoll when it
 * dies. Death comes either from Dead, called on a hit and spawning blood, or from SetMoveble,
 * which Update triggers when any part moves fast. The dead flag lets either path run only once, so
 * GameManager.StickManCount drops by exactly one per enemy.
 */
using UnityEngine;

public class EnemyCharacter : MonoBehaviour
{
    private GameManager gameManager;
    public Rigidbody2D[] bodypart;
    private bool dead;

    // Start is called before the first frame update
    private void Start()
    {
        gameManager = FindObjectOfType<GameManager>();
    }

    // Update is called once per frame
    private void Update()
    {
        for (var i = 0; i < bodypart.Length; i++)
            if (bodypart[i].velocity.x > 10f || bodypart[i].velocity.x < -10f || bodypart[i].velocity.y < -10f)
            {
                SetMoveble();
            }
    }

    public void Dead(Vector2 pos, Quaternion rot, Transform hitobj)
    {
        if (!dead)
        {
            dead = true;
            Instantiate(gameManager.BloodEffect, pos, rot, hitobj);
            gameManager.StickManCount--;
            // Unparenting stops the body from following its former parent's movement.
            transform.parent = null;


            for (var i = 0; i < bodypart.Length; i++)
            {
                bodypart[i].isKinematic = false;
                bodypart[i].gameObject.layer = 13;
                bodypart[i].GetComponent<Collider2D>().isTrigger = false;
            }
        }
    }

    public void SetMoveble()
    {
        if (!dead)
        {
            Debug.Log("46546541654165416541651651654165");
            gameManager.StickManCount--;
            dead = true;

            for (var i = 0; i < bodypart.Length; i++)
            {
                bodypart[i].isKinematic = false;
                bodypart[i].gameObject.layer = 13;
            }
        }
    }
}
