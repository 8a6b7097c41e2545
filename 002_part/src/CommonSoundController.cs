using UnityEngine;

/// <summary>
/// Plays the scene's shared sounds once each through its AudioSource.
/// </summary>
public class CommonSoundController : MonoBehaviour
{
    public static CommonSoundController Instance;
    public AudioClip openLockerSound;
    public AudioClip pressButtonSound;

    void Awake()
    {
        Instance = this;
    }

    public void PlaySound(AudioClip clip)
    {
        GetComponent<AudioSource>().PlayOneShot(clip);
    }
}
