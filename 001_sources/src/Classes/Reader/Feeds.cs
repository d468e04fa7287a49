/*
 * Feeds is the list of feeds in one folder. It reads and writes feed elements, totals their unread
 * counts, sorts by title without regard to case, and adds a feed only when its title is new.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace MELSALIO.RSS.Classes.Reader
{
	/// <summary>
	/// Summary description for Feeds.
	/// </summary>
	public class Feeds : List<Feed>
	{
		#region Properties
		public int UnreadCount
		{
			get
			{
				int nCount = 0;
				for(int i = 0; i < this.Count; i++)
				{
					nCount += this[i].UnreadCount;
				}

				return nCount;
			}
		}
		#endregion

		#region xml-Methods
		/// <summary>
		/// Reads only child elements named feed, in any letter case, and drops feeds whose own
		/// parsing fails; an exception empties the list and returns false.
		/// </summary>
		public bool FromXmlNode(XmlNode oNode)
		{
			try
			{
				if(oNode == null)
					return false;
				this.Clear();
				if(oNode.ChildNodes == null)
					return true;

				for (int i = 0; i < oNode.ChildNodes.Count; ++i)
				{
					if (oNode.ChildNodes[i].Name.ToLower() != "feed")
						continue;

					Feed oFeed = new Feed();
					if(oFeed.FromXmlNode(oNode.ChildNodes[i]))
						this.Add(oFeed);
				}

				return true;
			}
			catch
			{
			}

			Clear();
			return false;
		}

		public string ToXmlString()
		{
			string strData = "";
			for(int i = 0; i < this.Count; i++)
				strData += this[i].ToXmlString() + "\r\n";

			return strData;
		}
		#endregion

		#region Sorting
		public void SortByTitle()
		{
			this.Sort(new FeedComparer());
		}
		#endregion

		#region Searching/Uniq Add
		/// <summary>
		/// Both sides go through ToLower, so matching ignores case; it returns the first matching
		/// index, or -1.
		/// </summary>
		public int FindByTitle(string strTitle)
		{
			string strTitleTest = strTitle.ToLower();
			for(int i = 0; i < this.Count; i++)
			{
				if(this[i].Title.ToLower() == strTitleTest)
					return i;
			}

			return -1;
		}

		public int FindByLink(string strLink)
		{
			string strLinkTest = strLink.ToLower();
			for(int i = 0; i < this.Count; i++)
			{
				if(this[i].Url.ToLower() == strLinkTest)
					return i;
			}

			return -1;
		}

		/// <summary>
		/// Duplicates are judged by title alone; a new feed's content file is loaded before the
		/// feed joins the list.
		/// </summary>
		public bool UniqAdd(Feed oFeed)
		{
			// Pruefe ob oFeed vorhanden ist
			if(oFeed == null)
				return false;

			int nPos = this.FindByTitle(oFeed.Title);
			if(nPos < 0)
			{
				// Nicht Vorhanden
				oFeed.LoadContent();
				this.Add(oFeed);
				return true;
			}

			// Titel ist bereits vorhanden-> tue nicht hinzufuegen
			return false;
		}
		#endregion

		#region FeedComparer
		class FeedComparer : IComparer<Feed>
		{
			public int Compare(Feed x, Feed y)
			{
				return string.Compare(x.Title, y.Title, true);
			}
		}
		#endregion
	}
}
