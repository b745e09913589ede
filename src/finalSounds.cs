/*
 * Plays the objective-complete or objective-failed clip once, each time it is called, through the
 * AudioSource on the same object.
 */
using UnityEngine;

[System.Serializable]
public class finalSounds : MonoBehaviour
{
	public AudioClip objectivecompleteClip;
	public AudioClip objectivefailedClip;

	public virtual void objectivecompleteSound()
	{
		GetComponent<AudioSource>().PlayOneShot(objectivecompleteClip);
	}

	public virtual void objectivefailedSound()
	{
		GetComponent<AudioSource>().PlayOneShot(objectivefailedClip);
	}
}
