/*
 * Folders is the list of subfolders of one folder. It reads and writes folder elements, totals
 * unread counts recursively, sorts by title without regard to case, and merges folders that share
 * a title.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace MELSALIO.RSS.Classes.Reader
{
	/// <summary>
	/// Summary description for Folders.
	/// </summary>
	public class Folders : List<Folder>
	{
		#region Properties
		public int UnreadCount
		{
			get
			{
				int nCount = 0;
				for(int i = 0; i < this.Count; i++)
					nCount += this[i].UnreadCount;

				return nCount;
			}
		}
		#endregion

		#region xml-Methods
		/// <summary>
		/// Reads only child elements named folder, in any letter case; folders whose parsing fails
		/// are skipped, and an exception empties the list.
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
					if (oNode.ChildNodes[i].Name.ToLower() != "folder")
						continue;

					Folder oFolder = new Folder();
					if (oFolder.FromXmlNode(oNode.ChildNodes[i]) == true)
						this.Add(oFolder);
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
			{
				strData += this[i].ToXmlString() + "\r\n";
			}

			return strData;
		}
		#endregion

		#region Sorting
		public void SortByTitle()
		{
			this.Sort(new FolderComparer());
		}
		#endregion

		#region Searching/Uniq Add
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

		/// <summary>
		/// A folder with a new title is added as it is; one whose title already exists is merged
		/// into the existing folder, adding its subfolders and feeds by title. For example, merging
		/// News with feeds A and B into an existing News that holds A adds only B and returns true.
		/// </summary>
		public bool UniqAdd(Folder oFolder)
		{
			// Pruefe ob oFolder vorhanden ist
			if(oFolder == null)
				return false;

			int nPos = this.FindByTitle(oFolder.Title);
			if(nPos < 0)
			{
				// Nicht Vorhanden
				this.Add(oFolder);
				return true;
			}

			// Titel ist bereits vorhanden-> versuche zu synchronisieren
			bool bChanged = false;
			for(int i = 0; i < oFolder.Folders.Count; i++)
				bChanged |= this[nPos].Folders.UniqAdd(oFolder.Folders[i]);
			for(int i = 0; i < oFolder.Feeds.Count; i++)
				bChanged |= this[nPos].Feeds.UniqAdd(oFolder.Feeds[i]);

			return bChanged;
		}
		#endregion

		#region FolderComparer
		class FolderComparer : IComparer<Folder>
		{
			public int Compare(Folder x, Folder y)
			{
				return string.Compare(x.Title, y.Title, true);
			}
		}
		#endregion
	}
}
