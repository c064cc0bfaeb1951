/*
 * Plays the game's sounds through two sources: the cutter sound starts and stops on its own
 * source, while the lifting, last-particle and jump clips are fired one-shot on the shared effects
 * source.
 */
using UnityEngine;
/// <summary>
/// Plays the game's sounds.
/// </summary>
public class Audiomanager : MonoBehaviour
{
    public static Audiomanager Instance;
    void Awake()
    {
        // The first live instance keeps the slot; a later one takes over only after the earlier is
        // destroyed, since a destroyed object tests false.
        if (!Instance)
        {
            Instance = this;
        }
    }

    public AudioSource CutterAudioSource;
    public AudioSource EffectsAudioSource;
    public AudioClip LiftingClip;
    public AudioClip LastParticleClip;
    public AudioClip JumpClip;

    public void PlayCutterSound()
    {
        CutterAudioSource.Play();
    }

    public void stopCuttingsound()
    {
        CutterAudioSource.Stop();
    }

    public void PlayLiftingSound()
    {
        EffectsAudioSource.PlayOneShot(LiftingClip);
    }

    public void PlayLastParticleSound()
    {
        EffectsAudioSource.PlayOneShot(LastParticleClip);
    }

    public void PlayJumpSound()
    {
        EffectsAudioSource.PlayOneShot(JumpClip);
    }
}
