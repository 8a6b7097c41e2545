/*
 * CheckHPState reads PlayerController.Instance.GetPlayerState and puts the clip for that band into
 * the AudioSource on this same object. It only sets the clip and does not start playback.
 */
using UnityEngine;

/// <summary>
/// Picks the footstep clip that matches the player's health.
/// </summary>
public class PlayerAudioStepsCotroller : MonoBehaviour
{
    public AudioClip goodStepsClip;
    public AudioClip normalStepsClip;
    public AudioClip badStepsClip;

    public void CheckHPState()
    {
        switch (PlayerController.Instance.GetPlayerState)
        {
            case HPState.Good:
                GetComponent<AudioSource>().clip = goodStepsClip;
                break;
            case HPState.Normal:
                GetComponent<AudioSource>().clip = normalStepsClip;
                break;
            case HPState.Bad:
                GetComponent<AudioSource>().clip = badStepsClip;
                break;
        }
    }
}
