/*
 * Folder is one node of a tree of folders and feeds, stored as a folder element whose children are
 * subfolders and feeds. Feeds and Folders each parse the same node and pick out their own element
 * names. UnreadCount, Close and GetFeeds walk the whole tree, while SortByTitle sorts only this
 * folder's direct children.
 */
using System.IO;
using System.Text;
using System.Xml;

namespace MELSALIO.RSS.Classes.Reader
{
	/// <summary>
	/// Summary description for Folder.
	/// </summary>
	public class Folder
	{
		#region Properties
		public string Title
		{
			get { return m_strTitle; }
			set { m_strTitle = value; }
		}

		public int UnreadCount
		{
			get
			{
				int nCount = Feeds.UnreadCount + Folders.UnreadCount;
				return nCount;
			}
		}

		public Feeds Feeds
		{
			get { return m_oFeeds; }
		}

		public Folders Folders
		{
			get { return m_oFolders; }
		}

		public bool Expanded
		{
			get {return m_bExpanded;}
			set {m_bExpanded = value;}
		}
		#endregion

		#region Private Members
		private string m_strTitle						= "";
		private Feeds m_oFeeds							= new Feeds();
		private Folders m_oFolders						= new Folders();
		private bool m_bExpanded						= false;
		#endregion

		#region close
		/// <summary>
		/// Saves the content file of every feed in this folder and, recursively, in all its
		/// subfolders.
		/// </summary>
		public bool Close()
		{
			for(int i = 0; i < m_oFeeds.Count; i++)
			{
				m_oFeeds[i].SaveContent();
			}
			for(int i = 0; i < m_oFolders.Count; i++)
			{
				m_oFolders[i].Close();
			}

			return true;
		}
		#endregion

		#region xml
		public bool FromXmlNode(XmlNode oNode)
		{
			try
			{
				if(oNode == null)
					return false;

				// Collect informations
				m_strTitle = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNode, "title", "");
				m_bExpanded = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNode, "expanded", "0") == "1";
				if(!m_oFeeds.FromXmlNode(oNode))
					return false;
				if(!m_oFolders.FromXmlNode(oNode))
					return false;

				return true;
			}
			catch
			{
			}

			return false;
		}

		/// <summary>
		/// The document is loaded with no XmlResolver, so external references are not fetched, and
		/// its first child node is read as the root folder.
		/// </summary>
		public bool FromXmlFile(string strFilePath)
		{
			try
			{
				XmlDocument oDoc = new XmlDocument();
				oDoc.XmlResolver = null;
				oDoc.Load(strFilePath);
				
				// Serialisieren
				if(!FromXmlNode(oDoc.FirstChild))
					return false;

				// Sortieren
				this.SortByTitle();

				return true;
			}
			catch
			{
			}

			return false;
		}

		/// <summary>
		/// Subfolders are written before feeds, one per line; title and expanded are always
		/// present, expanded as 1 or 0 to match what FromXmlNode reads.
		/// </summary>
		public string ToXmlString()
		{
			string strData = "";

			strData += "<folder";
			strData += " title=\"" + MELSALIO.RSS.Classes.Xml.Common.NormalStringToXmlString(m_strTitle).Replace("\"", "&quot;") + "\"";
			strData += " expanded=\"" + (m_bExpanded ? "1" : "0") + "\"";
			strData += ">";
			
			// Folders and Feeds
			strData += this.Folders.ToXmlString();
			strData += this.Feeds.ToXmlString();

			strData += "</folder>";

			return strData;
		}

		public bool ToXmlFile(string strFilePath)
		{
			try
			{
				string strData = ToXmlString();

				// Speichern
				StreamWriter oWriter = new StreamWriter(strFilePath, false, Encoding.UTF8);
				oWriter.Write(strData);
				oWriter.Close();

				return true;
			}
			catch
			{
			}

			return false;
		}
		#endregion

		#region Sorting
		public void SortByTitle()
		{
			this.Folders.SortByTitle();
			this.Feeds.SortByTitle();
		}
		#endregion

		#region Feed-Methods
		/// <summary>
		/// Flattens the tree depth first: this folder's feeds come first, then each subfolder's
		/// feeds in list order.
		/// </summary>
		public Feeds GetFeeds()
		{
			Feeds oFeeds = new Feeds();
			oFeeds.AddRange(this.Feeds);

			for(int i = 0; i < this.Folders.Count; i++)
				oFeeds.AddRange(this.Folders[i].GetFeeds());

			return oFeeds;
		}
		#endregion
	}
}
