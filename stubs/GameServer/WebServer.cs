// The stand-in for the game's web servers: one HTTP/1.1 server on 127.0.0.1, used as the process's
// HTTP proxy so that every http://www.....example/... request of the game reaches it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace GameServer
{
	public class WebServer
	{
		private const string FLAG_BASE_URL = "http://www.scores.example/CountryFlag/flags/";
		private const string TEXT_TYPE = "text/html; charset=utf-8";
		private const int MAX_HEAD_LENGTH = 65536;
		private static readonly string[] PROMO_PACKAGES = { "com.example.coinrush", "com.example.wordhunt", "com.example.bubblepop" };

		private readonly object mLock = new object();
		private readonly ScoreTable mScores = new ScoreTable();
		private TcpListener mListener;
		private int mPort;

		private class Answer
		{
			public int mStatus;
			public string mType;
			public byte[] mBody;
		}

		public WebServer ()
		{
		}

		public int Port
		{
			get
			{
				lock (mLock)
				{
					return mPort;
				}
			}
		}

		public Uri ProxyUri
		{
			get { return new Uri("http://127.0.0.1:" + Port.ToString(CultureInfo.InvariantCulture) + "/"); }
		}

		public void Start ()
		{
			lock (mLock)
			{
				if (mListener != null)
				{
					return;
				}
				TcpListener lListener = new TcpListener(IPAddress.Loopback, 0);
				lListener.Start();
				mListener = lListener;
				mPort = ((IPEndPoint)lListener.LocalEndpoint).Port;
				Task.Run(() => AcceptLoop(lListener));
			}
		}

		public void Stop ()
		{
			lock (mLock)
			{
				if (mListener == null)
				{
					return;
				}
				mListener.Stop();
				mListener = null;
				mPort = 0;
			}
		}

		public void UseAsProxy ()
		{
			System.Net.Http.HttpClient.DefaultProxy = new WebProxy(ProxyUri);
		}

		public void Reset ()
		{
			mScores.Clear();
		}

		public int RecordScore (string aGameCode, string aName, string aCountry, int aScore)
		{
			return mScores.Record(aGameCode, aName, aCountry, aScore);
		}

		private void AcceptLoop (TcpListener aListener)
		{
			while (true)
			{
				TcpClient lClient;
				try
				{
					lClient = aListener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				Task.Run(() => Serve(lClient));
			}
		}

		private void Serve (TcpClient aClient)
		{
			using (aClient)
			{
				try
				{
					aClient.ReceiveTimeout = 10000;
					aClient.SendTimeout = 10000;
					NetworkStream lStream = aClient.GetStream();
					string lHead = ReadHead(lStream);
					if (lHead == null)
					{
						return;
					}
					int lLineEnd = lHead.IndexOf('\n');
					string lRequestLine = (lLineEnd < 0 ? lHead : lHead.Substring(0, lLineEnd)).Trim();
					string[] lParts = lRequestLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
					Answer lAnswer = lParts.Length >= 2 ? Route(lParts[1]) : NotFound();
					bool lWithBody = lParts.Length == 0 || lParts[0] != "HEAD";
					Send(lStream, lAnswer, lWithBody);
					aClient.Client.Shutdown(SocketShutdown.Send);
				}
				catch (Exception)
				{
				}
			}
		}

		// The request line and the headers, up to the blank line; null if the connection ends first.
		private static string ReadHead (Stream aStream)
		{
			MemoryStream lHead = new MemoryStream();
			byte[] lBuffer = new byte[4096];
			while (lHead.Length < MAX_HEAD_LENGTH)
			{
				int lRead = aStream.Read(lBuffer, 0, lBuffer.Length);
				if (lRead <= 0)
				{
					return null;
				}
				lHead.Write(lBuffer, 0, lRead);
				string lText = Encoding.Latin1.GetString(lHead.GetBuffer(), 0, (int)lHead.Length);
				if (lText.Contains("\r\n\r\n") || lText.Contains("\n\n"))
				{
					return lText;
				}
			}
			return null;
		}

		private static void Send (Stream aStream, Answer aAnswer, bool aWithBody)
		{
			string lReason = aAnswer.mStatus == 200 ? "OK" : "Not Found";
			StringBuilder lHead = new StringBuilder();
			lHead.Append("HTTP/1.1 ").Append(aAnswer.mStatus).Append(' ').Append(lReason).Append("\r\n");
			lHead.Append("Content-Type: ").Append(aAnswer.mType).Append("\r\n");
			lHead.Append("Content-Length: ").Append(aAnswer.mBody.Length).Append("\r\n");
			lHead.Append("Connection: close\r\n\r\n");
			byte[] lHeadBytes = Encoding.ASCII.GetBytes(lHead.ToString());
			aStream.Write(lHeadBytes, 0, lHeadBytes.Length);
			if (aWithBody)
			{
				aStream.Write(aAnswer.mBody, 0, aAnswer.mBody.Length);
			}
			aStream.Flush();
		}

		// Absolute-form (proxy) or origin-form target; routed by its path only.
		private Answer Route (string aTarget)
		{
			string lTarget = aTarget;
			if (!lTarget.StartsWith("/", StringComparison.Ordinal))
			{
				int lScheme = lTarget.IndexOf("://", StringComparison.Ordinal);
				if (lScheme >= 0)
				{
					int lPathStart = lTarget.IndexOfAny(new char[] { '/', '?' }, lScheme + 3);
					lTarget = lPathStart < 0 ? "/" : lTarget.Substring(lPathStart);
					if (lTarget.StartsWith("?", StringComparison.Ordinal))
					{
						lTarget = "/" + lTarget;
					}
				}
			}
			int lQueryStart = lTarget.IndexOf('?');
			string lPath = Uri.UnescapeDataString(lQueryStart < 0 ? lTarget : lTarget.Substring(0, lQueryStart));
			Dictionary<string, string> lQuery = ParseQuery(lQueryStart < 0 ? string.Empty : lTarget.Substring(lQueryStart + 1));

			if (EndsWith(lPath, "/score/TopTenScore.aspx"))
			{
				return Text(TopTenScore(lQuery), TEXT_TYPE);
			}
			if (EndsWith(lPath, "/CountryFlag/Getflag.aspx"))
			{
				return Text(FLAG_BASE_URL + Uri.EscapeDataString(Param(lQuery, "country", string.Empty)) + ".png", TEXT_TYPE);
			}
			if (Contains(lPath, "/CountryFlag/flags/") && EndsWith(lPath, ".png"))
			{
				return Png(64, 64);
			}
			if (EndsWith(lPath, "/LargeAdsPromo/getPromoDetails.xml"))
			{
				return Text(PromoXml(), "text/xml; charset=utf-8");
			}
			if (Contains(lPath, "/LargeAdsPromo/"))
			{
				string lFile = lPath.Substring(lPath.LastIndexOf('/') + 1);
				foreach (string lPackage in PROMO_PACKAGES)
				{
					if (lFile == lPackage + ".png")
					{
						return Png(400, 344);
					}
				}
				return NotFound();
			}
			if (EndsWith(lPath, "/adsserver/get_ads_visibility_status.php"))
			{
				// Always "ads on": the game treats an answer holding "3" as the paid version.
				return Text("1", TEXT_TYPE);
			}
			return NotFound();
		}

		private string TopTenScore (Dictionary<string, string> aQuery)
		{
			string lGameCode = Param(aQuery, "Gamecode", string.Empty);
			string lName = Param(aQuery, "Name", null);
			if (lName == null)
			{
				return mScores.TopTen(lGameCode);
			}
			string lCountry = Param(aQuery, "Country", string.Empty);
			int lScore;
			if (!int.TryParse(Param(aQuery, "Score", "0"), NumberStyles.Integer, CultureInfo.InvariantCulture, out lScore))
			{
				lScore = 0;
			}
			int lRank = mScores.Record(lGameCode, lName, lCountry, lScore);
			return lName + "#" + lCountry + "#" + lScore.ToString(CultureInfo.InvariantCulture) + "#"
				+ lRank.ToString(CultureInfo.InvariantCulture) + "<br/>";
		}

		private static string PromoXml ()
		{
			StringBuilder lXml = new StringBuilder();
			lXml.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<promos>\n");
			foreach (string lPackage in PROMO_PACKAGES)
			{
				lXml.Append("\t<promo>").Append(lPackage).Append("</promo>\n");
			}
			lXml.Append("</promos>\n");
			return lXml.ToString();
		}

		private static Dictionary<string, string> ParseQuery (string aQuery)
		{
			Dictionary<string, string> lParams = new Dictionary<string, string>(StringComparer.Ordinal);
			foreach (string lPair in aQuery.Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				int lEquals = lPair.IndexOf('=');
				string lName = WebUtility.UrlDecode(lEquals < 0 ? lPair : lPair.Substring(0, lEquals));
				string lValue = lEquals < 0 ? string.Empty : WebUtility.UrlDecode(lPair.Substring(lEquals + 1));
				if (!lParams.ContainsKey(lName))
				{
					lParams[lName] = lValue;
				}
			}
			return lParams;
		}

		private static string Param (Dictionary<string, string> aQuery, string aName, string aDefault)
		{
			string lValue;
			return aQuery.TryGetValue(aName, out lValue) ? lValue : aDefault;
		}

		private static bool EndsWith (string aPath, string aEnd)
		{
			return aPath.EndsWith(aEnd, StringComparison.OrdinalIgnoreCase);
		}

		private static bool Contains (string aPath, string aPart)
		{
			return aPath.IndexOf(aPart, StringComparison.OrdinalIgnoreCase) >= 0;
		}

		private static Answer Text (string aBody, string aType)
		{
			Answer lAnswer = new Answer();
			lAnswer.mStatus = 200;
			lAnswer.mType = aType;
			lAnswer.mBody = Encoding.UTF8.GetBytes(aBody);
			return lAnswer;
		}

		private static Answer Png (int aWidth, int aHeight)
		{
			Answer lAnswer = new Answer();
			lAnswer.mStatus = 200;
			lAnswer.mType = "image/png";
			lAnswer.mBody = BlankPng.Get(aWidth, aHeight);
			return lAnswer;
		}

		private static Answer NotFound ()
		{
			Answer lAnswer = new Answer();
			lAnswer.mStatus = 404;
			lAnswer.mType = "text/plain; charset=utf-8";
			lAnswer.mBody = Encoding.UTF8.GetBytes("Not Found");
			return lAnswer;
		}
	}
}
