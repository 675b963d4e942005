using UnityEngine;
/// <summary>
/// Plays the sound clips and sets the music volume.
/// </summary>
public class AudioManager : MonoSingleton<AudioManager>
{
    public AudioSource soundSource;
    public AudioSource musicSource;
    public AudioClip[] soundClips;

    public void PlaySound(int index, float volume)
    {
        soundSource.PlayOneShot(soundClips[index], volume);
    }

    public void ChangeMusicVolume(float volume)
    {
        musicSource.volume = volume;
    }

    protected override void Init()
    {
    }

    protected override void UnInit()
    {
    }
}
