/*
 * Background music player that survives scene loads and remembers the last clip index it started.
 * It plays nothing while EntryExitDialogHandler.mIsSoundEnable is false.
 */
using UnityEngine;


public class BackgroundMusicHandler : MonoBehaviour
{
	private AudioSource mAudioSource;
	public AudioClip[] _AudioClips;
	
	public static bool mIsMusic = false;
	
	private int mLastPlayedMusicIndex = -1;
	
	void Start ()
	{
		
		DontDestroyOnLoad (gameObject);
		this.mAudioSource = GetComponentInChildren<AudioSource> ();
	
	}
	
	public bool IsPlaying(){
		return mAudioSource.isPlaying;
	}
	
	public void PlayBackgroundMusic (int aIndex, bool aIsLoop)
	{
		
		if (!EntryExitDialogHandler.mIsSoundEnable)
			return;
		
		this.mAudioSource.volume = 1;
		
		// A call for the clip already playing leaves it untouched. Switching tracks takes two
		// calls: with clip 0 playing, a call for clip 1 only stops playback and returns, and the
		// next call for clip 1 starts it.
		if (this.mAudioSource.isPlaying) {
			if (this.mLastPlayedMusicIndex != -1 && this.mLastPlayedMusicIndex != aIndex) {
				this.mAudioSource.Stop ();
			}
			return;
		}
		
		this.mLastPlayedMusicIndex = aIndex;
		
		
		this.mAudioSource.clip = _AudioClips [aIndex];
		this.mAudioSource.loop = aIsLoop;
		this.mAudioSource.Play ();
		mIsMusic = true;
		
	}
	
	public void StopBackgroundMusic ()
	{
		try {
			this.mAudioSource.Stop ();
			mIsMusic = false;
		} catch (System.Exception ex) {
		}
		
		
	}
	
	void Update ()
	{
		
		
		
		
		
		
	}
	
}
