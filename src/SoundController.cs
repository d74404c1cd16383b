/*
 * Holds the game's sound-effect sources for other scripts to play. Each frame it mutes or unmutes
 * all audio from the stored "music" setting.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    public static SoundController _SoundController;


    public AudioSource StickmanhitSound;

    public AudioSource ShootSound;

    public AudioSource ExplosionSound;

    public AudioSource MetalhitSound;

    public AudioSource GroundHit;

    public AudioSource WoodBrokeSound;

    private void Update()
    {
        // SS_InGameUI stores "music": 0 for sound on, 1 for off.
        AudioListener.volume = PlayerPrefs.GetInt("music") == 1 ? 0f : 1f;
    }
}
