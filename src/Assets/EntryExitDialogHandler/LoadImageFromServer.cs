/*
 * Downloads an image with WWW in a coroutine hosted by the caller's MonoBehaviour and passes the
 * result to _mTextureLoaderEvent, which is cleared after firing once.
 */
using UnityEngine;
using System.Collections;

public class LoadImageFromServer {
	
	public delegate void ImageLoaderDelegate(Texture2D aData);
	public event ImageLoaderDelegate _mTextureLoaderEvent;
	public Vector2 mSizeOfImage;
	MonoBehaviour mMonoBehaviour;
	void Start () 
	{
		
	}

	void Update () 
	{

	}
	public void LoadImage(string aUrl,MonoBehaviour aObject,Vector2 aDimentionOfImage)
	{
		try
		{
			mMonoBehaviour=aObject;
			mSizeOfImage = aDimentionOfImage;
			//start image download
			WWW www = new WWW(aUrl);

			aObject.StartCoroutine(DownloadStaticTexture(www));
		}
		catch(System.Exception e)
		{
		}
	}
	
	private IEnumerator DownloadStaticTexture(WWW www)
	{
		Texture2D texture = null;
		
		
		yield return www;
		try
		{
	

			// On a download error texture stays null, so subscribers must handle a null argument.
			if (www.error == null)
			{
				// Created at the size passed to LoadImage before the downloaded bytes are loaded
				// into it.
				texture = new Texture2D((int)mSizeOfImage.x, (int)mSizeOfImage.y, TextureFormat.ARGB32, false);
			
				www.LoadImageIntoTexture(texture);
				
			}
			
			
		}catch
		{
		}
		
			
		www.Dispose();
		if(_mTextureLoaderEvent != null)
		{
			_mTextureLoaderEvent(texture);
			_mTextureLoaderEvent=null;
		}
		mMonoBehaviour.StopCoroutine("DownloadStaticTexture");
		
	}


}
