using UnityEngine;

public class Expbutt : MonoBehaviour
{
    public newexplosion explosion;

    private void Start()
    {
        // With none assigned in the Inspector, takes the first newexplosion found in the scene.
        if (explosion == null) explosion = FindObjectOfType<newexplosion>();
    }

    public void Explode()
    {
        explosion.Explode();
    }
}
