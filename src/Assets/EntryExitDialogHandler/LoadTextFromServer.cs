/*
 * Fetches a URL as text with WWW in a coroutine run on the caller's MonoBehaviour. On success each
 * subscribed event fires once with the body and is then cleared, so callers resubscribe per
 * request. On failure with mGetFailureCallback set, only _mTextLoaderEvent receives "exception"
 * and keeps its subscribers.
 */
using UnityEngine;

public class LoadTextFromServer {
	

	public MonoBehaviour mMonoBehaviour;
	public delegate void TextureLoaderDelegate(string aData);
	public event TextureLoaderDelegate _mTextLoaderEvent;
	public event TextureLoaderDelegate _mTextLoaderEvent2;
	bool mGetFailureCallback = true;
	void Start () 
	{
		
	}

	public void StartTextLoading(string aUrl,MonoBehaviour aObject)
	{
       mMonoBehaviour = aObject;
		WWW www = new WWW(aUrl);
		aObject.StartCoroutine(WaitForRequest(www));
	}

	public void StartTextLoadingWithoutEvent(string aUrl,MonoBehaviour aObject)
	{ 
		// Clearing both events makes this a fire-and-forget request whose reply is discarded.
		_mTextLoaderEvent = null;
		_mTextLoaderEvent2 = null;
		mMonoBehaviour = aObject;
		WWW www = new WWW(aUrl);
		
		aObject.StartCoroutine(WaitForRequest(www));
	}
	
	public void StartTextLoading(string aUrl,MonoBehaviour aObject, bool aGetFailureCallback)
	{
		// The flag stays on the instance, so later requests through the other overloads keep this
		// setting.
		mGetFailureCallback = aGetFailureCallback;
		mMonoBehaviour = aObject;
		WWW www = new WWW(aUrl);
		aObject.StartCoroutine(WaitForRequest(www));
	}


	private	System.Collections.IEnumerator WaitForRequest(WWW www)
	{
		yield return www;
		
		// check for errors
		if (www.error == null)
		{
			string lText = www.text;
			if (_mTextLoaderEvent!= null) 
			{
				_mTextLoaderEvent(www.text);
				_mTextLoaderEvent = null;
			}
			if (_mTextLoaderEvent2!= null) 
			{
				_mTextLoaderEvent2(www.text);
				_mTextLoaderEvent2 = null;
			}
		} 
		else if(mGetFailureCallback)
		{
			if (_mTextLoaderEvent!=null)
				_mTextLoaderEvent("exception");
		}
		www.Dispose();
		mMonoBehaviour.StopCoroutine("WaitForRequest");
	}
}
