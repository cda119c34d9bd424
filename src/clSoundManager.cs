using UnityEngine;

/// <summary>
/// Plays the sounds of its list by id.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class clSoundManager : MonoBehaviour
{
    public AudioClip[] sounds;

    public void mPlaySound(int id)
    {
        mPlaySound(id, false);
    }

    public void mPlaySound(int id, bool loop)
    {
        AudioSource source = GetComponent<AudioSource>();
        source.clip = sounds[id];
        source.loop = loop;
        source.Play();
    }
}
