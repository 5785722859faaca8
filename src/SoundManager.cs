/*
 * Plays a clip from Resources by ID as a one-shot through the AudioSource that RequireComponent
 * adds, on a singleton created on first use.
 */
using UnityEngine;

/// <summary>
/// Plays the sound effects, loaded from Resources/Sounds by ID.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour
{
    private static SoundManager s_instance;

    public static SoundManager Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance  = new GameObject("SoundManager").AddComponent<SoundManager>();
            }
            return s_instance;
        }
    }

    public void PlayEffect(string _id)
    {
        AudioClip clip  = Resources.Load("Sounds/" + _id) as AudioClip;
        // A missing clip, or an asset that is not an AudioClip, plays nothing.
        if (clip != null)
        {
            this.GetComponent<AudioSource>().PlayOneShot(clip);
        }
    }
}
