/*
 * Plays clips from the _AudioClips array on this object's AudioSource, chosen by index, either as
 * a normal play with optional looping and pitch or as a one-shot. Each method wraps its work in a
 * try block that swallows any exception, such as an index outside the array, so a bad call simply
 * does nothing.
 */
using UnityEngine;

public class AudioPlayerHandler : MonoBehaviour
{

	public AudioClip[] _AudioClips;

	void Start ()
	{
	}

	public void PlayMusic (int aIndexOfClip, bool aIsLoop)
	{
		try {
		
			if (GetComponent<AudioSource> ().isPlaying) {
				GetComponent<AudioSource> ().Stop ();
			}
			GetComponent<AudioSource> ().clip = _AudioClips [aIndexOfClip];
			GetComponent<AudioSource> ().loop = aIsLoop;
			GetComponent<AudioSource> ().Play ();
		} catch (System.Exception ex) {
		}
			}
	
	public void changePitchAndPlay (float aValue, int aIndexOfClip, bool aIsLoop)
	{
		
		try {
			
			if (GetComponent<AudioSource> ().isPlaying) {
				GetComponent<AudioSource> ().Stop ();
			}
			GetComponent<AudioSource> ().clip = _AudioClips [aIndexOfClip];
			GetComponent<AudioSource> ().loop = aIsLoop;
			// The pitch stays on the source for later plays until PlayOneShotAudio sets it back to
			// 1.
			GetComponent<AudioSource> ().pitch = aValue;
			GetComponent<AudioSource> ().Play ();
		} catch (System.Exception ex) {
		}
			}

	
	public void StopMusic ()
	{
		try {
			if (GetComponent<AudioSource> ().isPlaying) {
				GetComponent<AudioSource> ().Stop ();
			}
		} catch (System.Exception ex) {
			
		}
	}

	public void PlayOneShotAudio (int aIndexOfClip)
	{
		try {
			GetComponent<AudioSource> ().PlayOneShot (_AudioClips [aIndexOfClip]);
			GetComponent<AudioSource> ().pitch = 1;
		} catch (System.Exception ex) {
			
		}
		
	}

	void Update ()
	{

	}
}
