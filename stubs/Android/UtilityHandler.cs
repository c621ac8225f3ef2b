// The stand-in for the game's Java plugin class com.outsource.alerthandler.UtilityHandler:
// toasts, progress, a one-button alert, urls, e-mail, connection, shuffling and the xml fetch and parse.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Xml.Linq;
using Stubs.Android;
using UnityEngine;
using android.app;

namespace com.outsource.alerthandler
{
	public class UtilityHandler
	{
		private static string[] mTagArray = new string[0];
		private static string[] mValueArray = new string[0];
		private static System.Random mRandom = new System.Random(1);

		public static void SetInstance(Activity aActivity)
		{
		}

		public static string getApplicationVersion(Activity aActivity)
		{
			return Phone.mVersion;
		}

		public static void sendEmail(Activity aActivity)
		{
			Phone.Show("E-mail: " + Phone.mSupportEmail + " | Feedback for " + Phone.mGameName);
		}

		public static string GetAppNameWhoDownloadedMyImage(Activity aActivity, string aPackageName)
		{
			return Phone.mInstallerPackage;
		}

		// A url opens as it is; a package name opens its store page.
		public void OpenUrl(Activity aActivity, string aUrl)
		{
			Phone.Show("Open url: " + (aUrl.Contains("://") ? aUrl : "market://details?id=" + aUrl));
		}

		public void ShowMsg(Activity aActivity, string aMsg)
		{
			Phone.Show("Toast: " + aMsg);
		}

		public void ShowMsg(Activity aActivity, string aMsg, int aTime)
		{
			Phone.Show("Toast (" + aTime + " ms): " + aMsg);
		}

		public void ShowMsgInLoop(Activity aActivity, string aMsg)
		{
			Phone.Show("Toast (loop): " + aMsg);
		}

		public bool IsConnected(Activity aActivity)
		{
			return Phone.mIsConnected;
		}

		// The numbers 0..n-1 as strings, shuffled.
		public string[] GetshuffledArray(int aCount)
		{
			string[] lArray = new string[aCount];
			for (int i = 0; i < aCount; i++)
				lArray[i] = i.ToString();
			for (int i = aCount - 1; i > 0; i--)
			{
				int lOther = mRandom.Next(i + 1);
				string lValue = lArray[i];
				lArray[i] = lArray[lOther];
				lArray[lOther] = lValue;
			}
			return lArray;
		}

		public void showProgressBarDialog(Activity aActivity, string aMsg)
		{
			Phone.ShowProgress(aMsg);
		}

		public void cancelProgressBar(Activity aActivity)
		{
			Phone.CloseProgress();
		}

		public void showAlertDialog(Activity aActivity, string aButton, string aTitle, string aMsg)
		{
			Phone.ShowDialog("Alert: " + aTitle + " | " + aMsg + " [" + aButton + "]", null, false);
		}

		public void FetchXmlAndParse(string aUrl, Activity aActivity, AndroidJavaProxy aProxy, bool aFlag)
		{
			string lText;
			try
			{
				using (HttpClient lClient = new HttpClient())
				using (HttpResponseMessage lResponse = lClient.Send(new HttpRequestMessage(HttpMethod.Get, aUrl)))
				using (StreamReader lReader = new StreamReader(lResponse.EnsureSuccessStatusCode().Content.ReadAsStream()))
				{
					lText = lReader.ReadToEnd();
				}
			}
			catch (Exception lException)
			{
				Debug.Log("FetchXmlAndParse " + aUrl + ": " + lException.Message);
				aProxy.Invoke("failedToLoad", new object[0]);
				return;
			}
			Parse(lText, aProxy);
		}

		public void FetchXmlAndParseFromString(string aText, Activity aActivity, AndroidJavaProxy aProxy, bool aFlag)
		{
			Parse(aText, aProxy);
		}

		public string[] getTagArray()
		{
			return mTagArray;
		}

		public string[] getValueArray()
		{
			return mValueArray;
		}

		internal static void Reset()
		{
			mTagArray = new string[0];
			mValueArray = new string[0];
			mRandom = new System.Random(1);
		}

		// Every element in document order, the root included: its name and its own text, trimmed.
		private static void Parse(string aText, AndroidJavaProxy aProxy)
		{
			List<string> lTags = new List<string>();
			List<string> lValues = new List<string>();
			try
			{
				foreach (XElement lElement in XDocument.Parse(aText.TrimStart('\uFEFF')).Root.DescendantsAndSelf())
				{
					lTags.Add(lElement.Name.LocalName);
					lValues.Add(string.Concat(lElement.Nodes().OfType<XText>().Select(aNode => aNode.Value)).Trim());
				}
			}
			catch (Exception lException)
			{
				Debug.Log("Xml parsing failed: " + lException.Message);
				aProxy.Invoke("failedToLoad", new object[0]);
				return;
			}
			mTagArray = lTags.ToArray();
			mValueArray = lValues.ToArray();
			aProxy.Invoke("completed", new object[0]);
		}
	}
}
