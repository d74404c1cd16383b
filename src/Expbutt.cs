using UnityEngine;

public class Expbutt : MonoBehaviour
{
    public newexplosion explosion;

    private void Start()
    {
        // Overwrites the Inspector value with the first newexplosion found in the scene.
        explosion = FindObjectOfType<newexplosion>();
    }

    public void Explode()
    {
        explosion.Explode();
    }
}
