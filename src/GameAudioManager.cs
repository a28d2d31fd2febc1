using UnityEngine;

public class GameAudioManager
{
    public static AudioSource audioSource = new AudioSource();

    /// <summary>
    /// Plays the clip "Audio/" + name.
    /// </summary>
    public static void PlayBGM(string name)
    {
        audioSource.clip = Resources.Load<AudioClip>("Audio/" + name);
        audioSource.Play();
    }
}
