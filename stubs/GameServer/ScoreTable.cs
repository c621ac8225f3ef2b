// The stand-in for the game's web servers: the online top-ten scores, kept in memory per game code.
using System.Collections.Generic;
using System.Text;

namespace GameServer
{
	internal class ScoreTable
	{
		private class Entry
		{
			public string mName;
			public string mCountry;
			public int mScore;
		}

		private const int TOP_COUNT = 10;

		private readonly object mLock = new object();
		private readonly Dictionary<string, List<Entry>> mScores = new Dictionary<string, List<Entry>>();

		public void Clear ()
		{
			lock (mLock)
			{
				mScores.Clear();
			}
		}

		// Records a score and returns its 1-based place among the ten best of its code, else 0.
		public int Record (string aGameCode, string aName, string aCountry, int aScore)
		{
			Entry lEntry = new Entry();
			lEntry.mName = aName ?? string.Empty;
			lEntry.mCountry = aCountry ?? string.Empty;
			lEntry.mScore = aScore;
			lock (mLock)
			{
				List<Entry> lList = GetList(aGameCode);
				// Best first; an equal score goes after those recorded before it.
				int lIndex = 0;
				while (lIndex < lList.Count && lList[lIndex].mScore >= aScore)
				{
					lIndex++;
				}
				lList.Insert(lIndex, lEntry);
				return lIndex < TOP_COUNT ? lIndex + 1 : 0;
			}
		}

		// The ten best of a code, each "name#country#score<br/>".
		public string TopTen (string aGameCode)
		{
			StringBuilder lText = new StringBuilder();
			lock (mLock)
			{
				List<Entry> lList = GetList(aGameCode);
				for (int lIndex = 0; lIndex < lList.Count && lIndex < TOP_COUNT; lIndex++)
				{
					Entry lEntry = lList[lIndex];
					lText.Append(lEntry.mName).Append('#').Append(lEntry.mCountry).Append('#').Append(lEntry.mScore).Append("<br/>");
				}
			}
			return lText.ToString();
		}

		private List<Entry> GetList (string aGameCode)
		{
			string lCode = aGameCode ?? string.Empty;
			List<Entry> lList;
			if (!mScores.TryGetValue(lCode, out lList))
			{
				lList = new List<Entry>();
				mScores[lCode] = lList;
			}
			return lList;
		}
	}
}
