/*
 * Adds an AudioSource that does not play on awake, so PlaySound can play the assigned clip
 * whenever called.
 */
using UnityEngine;

public class StaticObjectSoundFx : MonoBehaviour
{
    public AudioClip sound;
    public Transform fx;

    void Start()
    {
        this.gameObject.AddComponent<AudioSource>().playOnAwake = false;
    }

    public void PlaySound()
    {
        GetComponent<AudioSource>().PlayOneShot(sound);
    }
}
