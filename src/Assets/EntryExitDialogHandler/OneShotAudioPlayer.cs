/*
 * Plays one clip by index on a player kept across scene loads, silent when
 * EntryExitDialogHandler.mIsSoundEnable is false; an out-of-range index is ignored.
 */
using UnityEngine;

public class OneShotAudioPlayer :MonoBehaviour
{
	public AudioClip[] _AudioClips;
	void Start () 
	{
		DontDestroyOnLoad(gameObject);
	}

	public void PlayOneShot(int aIndexOfClip)
	{
		if(!EntryExitDialogHandler.mIsSoundEnable)
			return;
		try
		{
			GetComponent<AudioSource>().clip = _AudioClips[aIndexOfClip];
			GetComponent<AudioSource>().Play();
		}catch(System.Exception e){}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
