/*
 * Feed holds one subscription's settings and its downloaded content. The settings travel as
 * attributes of a feed element, read by FromXmlNode and written by ToXmlString. The items live in
 * an IO.File stored in the Feeds folder under the startup path and named after Key. FromXmlNode
 * ends by loading that file and SaveContent writes it back to the same path, so Key must be
 * settled before either is called. GetItems returns the items of every channel, each channel
 * sorted newest first.
 */
using System;
using System.IO;
using System.Xml;
using System.Globalization;
using MELSALIO.RSS.Classes.IO;

namespace MELSALIO.RSS.Classes.Reader
{
	/// <summary>
	/// Summary description for Feed.
	/// </summary>
	public class Feed
	{
		#region Types
		public enum Types
		{
			Rss						= 100,
			Html					= 200,
		}
		#endregion

		#region Changed Event
		public event EventHandler Changed;

		/// <summary>
		/// The bool is passed as the sender argument, so handlers cast sender to bool to learn
		/// whether the structure changed; the event arguments are null.
		/// </summary>
		public void OnChanged(bool bStructure)
		{
			if(this.Changed != null)
				this.Changed(bStructure, null);
		}
		#endregion

		#region Constants
		/// <summary>
		/// Negative values for KeepMessages; ToXmlString leaves out the default, and FromXmlNode
		/// falls back to it when the history attribute is missing.
		/// </summary>
		public const int c_nKeepDefault		= -1;
		public const int c_nKeepRecent		= -2;
		public const int c_nKeepAll			= -3;
		#endregion

		#region Properties
		public Feed.Types Type
		{
			get { return m_eType; }
			set { m_eType = value; }
		}

		public int UnreadCount
		{
			get {return m_oFile.UnreadCount;}
		}

		public string Title
		{
			get { return m_strTitle; }
			set { m_strTitle = value; }
		}

		public string Url
		{
			get { return m_strUrl; }
			set { m_strUrl = value; }
		}

		public string Description
		{
			get { return m_strDescription; }
			set { m_strDescription = value; }
		}

		public string Key
		{
			get { return m_strKey; }
			set { m_strKey = value; }
		}

		public UpdateInfo Update
		{
			get { return m_oUpdateInfo; }
			set { m_oUpdateInfo = value; }
		}

		public int KeepMessages
		{
			get { return m_nKeepMessages; }
			set { m_nKeepMessages = value; }
		}

		public MELSALIO.RSS.Classes.IO.File File
		{
			get { return m_oFile; }
		}
		#endregion

		#region Private Members
		private Feed.Types m_eType						= Feed.Types.Rss;
		private string m_strTitle						= "";
		private string m_strUrl							= "";
		private string m_strDescription					= "";
		private string m_strKey							= "";
		private UpdateInfo m_oUpdateInfo				= new UpdateInfo();
		private int m_nKeepMessages						= Feed.c_nKeepDefault;
		private MELSALIO.RSS.Classes.IO.File m_oFile			= new MELSALIO.RSS.Classes.IO.File();
		#endregion

		#region Constructor
		/// <summary>
		/// A fresh GUID gives each new feed its own content file; FromXmlNode keeps it only when
		/// the node has no key attribute.
		/// </summary>
		public Feed()
		{
			// Eindeutiger Schluessel fuer die Inhalt-Datei
			m_strKey = Guid.NewGuid().ToString();
		}
		#endregion

		#region Methods
		public bool FromXmlNode(XmlNode oNode)
		{
			// Any exception, for example a type or history attribute that is not an integer, is
			// caught and reported as false.
			try
			{
				if(oNode == null)
					return false;

				// Sammle die xml-Daten
				string strType = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNode, "type", "100");
				m_eType = (Feed.Types)(int.Parse(strType, NumberFormatInfo.InvariantInfo));
				m_strTitle = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNode, "title", "");
				m_strUrl = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNode, "url", "");
				m_strDescription = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNode, "description", "");
				m_strKey = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNode, "key", m_strKey);

				// Update info
				if(!m_oUpdateInfo.FromXmlNode(oNode))
					return false;

				// History
				string strKeepMessages = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNode, "history", Feed.c_nKeepDefault.ToString(NumberFormatInfo.InvariantInfo));
				m_nKeepMessages = int.Parse(strKeepMessages, NumberFormatInfo.InvariantInfo);

				// Include Content
				return this.LoadContent();
			}
			catch
			{
			}

			return false;
		}

		/// <summary>
		/// Attributes with empty values are left out; text is XML-escaped and double quotes become
		/// &amp;quot; so it stays inside the quoted attribute. The update settings follow as
		/// further attributes.
		/// </summary>
		public string ToXmlString()
		{
			string strData = "";
			strData += "<feed";
			strData += " type=\"" + ((int)m_eType).ToString(NumberFormatInfo.InvariantInfo) + "\"";
			if(m_strTitle.Length > 0)
				strData += " title=\"" + MELSALIO.RSS.Classes.Xml.Common.NormalStringToXmlString(m_strTitle).Replace("\"", "&quot;") + "\"";
			if(m_strUrl.Length > 0)
				strData += " url=\"" + MELSALIO.RSS.Classes.Xml.Common.NormalStringToXmlString(m_strUrl).Replace("\"", "&quot;") + "\"";
			if(m_strDescription.Length > 0)
				strData += " description=\"" + MELSALIO.RSS.Classes.Xml.Common.NormalStringToXmlString(m_strDescription).Replace("\"", "&quot;") + "\"";
			if(m_strKey.Length > 0)
				strData += " key=\"" + MELSALIO.RSS.Classes.Xml.Common.NormalStringToXmlString(m_strKey).Replace("\"", "&quot;") + "\"";
			if(m_nKeepMessages != Feed.c_nKeepDefault)
				strData += " history=\"" + m_nKeepMessages.ToString(NumberFormatInfo.InvariantInfo) + "\"";
			strData += " " + m_oUpdateInfo.ToXmlString();
			strData += " />";

			return strData;
		}

		/// <summary>
		/// Creates the Feeds folder if needed before loading, and returns true whatever FromXmlFile
		/// reports.
		/// </summary>
		public bool LoadContent()
		{
			// Erzeuge Directory
			string strPath = Feed.GetFolderPath();
			string strFile = this.GetFilePath();
			if(!Directory.Exists(strPath))
				Directory.CreateDirectory(strPath);

			// Lade Datei
			m_oFile.FromXmlFile(strFile);
			return true;
		}

		public bool SaveContent()
		{
			return m_oFile.ToXmlFile(this.GetFilePath());
		}

		public static string GetFolderPath()
		{
			return Path.Combine(MELSALIO.RSS.Classes.Common.StartupPath, "Feeds");
		}

		public string GetFilePath()
		{
			// Datei zum Inhalt-Laden
			return Path.Combine(Feed.GetFolderPath(), m_strKey);
		}

		/// <summary>
		/// Same folder and key as GetFilePath, with a .temp suffix added.
		/// </summary>
		public string GetFilePathTemp()
		{
			// Datei zum Inhalt-aktualisieren
			return Path.Combine(Feed.GetFolderPath(), m_strKey + ".temp");
		}

		/// <summary>
		/// Items are sorted within each channel and then joined in channel order, so with two or
		/// more channels the whole list is not sorted by date.
		/// </summary>
		public MELSALIO.RSS.Classes.IO.Items GetItems()
		{
			MELSALIO.RSS.Classes.IO.Items oItems = new MELSALIO.RSS.Classes.IO.Items();
			MELSALIO.RSS.Classes.IO.ItemComparer oComparer = new MELSALIO.RSS.Classes.IO.ItemComparer(false);

			for(int i = 0; i < m_oFile.Channels.Count; i++)
			{
				// Erzeuge eine kleine Liste zum Sortieren
				MELSALIO.RSS.Classes.IO.Items oItemsSort = new MELSALIO.RSS.Classes.IO.Items();
				for(int j = 0; j < m_oFile.Channels[i].Items.Count; j++)
				{
					oItemsSort.Add(m_oFile.Channels[i].Items[j]);
				}

				// Sortieren
				oItemsSort.Sort(oComparer);

				// Hinzufuegen
				oItems.AddRange(oItemsSort);
			}

			return oItems;
		}
		#endregion

	}
}
