/*
 * Plays mAudioClip once when the object starts, through the AudioSource found on the same object;
 * pauseFrySound and unpauseFrySound halt and resume that same source.
 */
using UnityEngine;

[System.Serializable]
public class PattiesSound : MonoBehaviour
{
    public AudioClip mAudioClip;
    public AudioSource mAudioSource;


    public virtual void Start()
    {
        mAudioSource = (AudioSource)GetComponent(typeof(AudioSource));
        mAudioSource.PlayOneShot(mAudioClip);

    }
    public virtual void pauseFrySound()
    {
        mAudioSource.Pause();
    }
    public virtual void unpauseFrySound()
    {
        mAudioSource.UnPause();
    }
    public virtual void Update()
    {
    }
    public virtual void Main()
    {
    }
}
