/*
 * Item models one feed entry together with its read and visible state. FromXmlNode fills it either
 * from the program's own se-* elements, which ToXmlString writes, or from RSS 1.0, RSS 2.0 and
 * Atom item elements. The se-* names are always tried first, so a saved item reads back unchanged.
 * Each FromXmlNode helper fills one field, and the iTunes step must run after title, description
 * and link because it only fills gaps and appends to the description. ItemComparer orders items by
 * their DateTime when lists of them are sorted.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;

namespace MELSALIO.RSS.Classes.IO
{
	/// <summary>
	/// Summary description for Item.
	/// </summary>
	public class ItemComparer : IComparer<Item>
	{
		/// <summary>
		/// True sorts oldest first; false swaps the arguments so the newest item comes first.
		/// </summary>
		private bool m_bAscending			= true;

		public ItemComparer(bool bAscending)
		{
			m_bAscending = bAscending;
		}

		public int Compare(Item x, Item y)
		{
			if(m_bAscending)
				return DateTime.Compare(x.DateTime, y.DateTime);
			else
				return DateTime.Compare(y.DateTime, x.DateTime);
		}
	}

	public class Item
	{
		#region Properties
		/// <summary>
		/// Both title and description must be non-empty; FromXmlNode can succeed with an empty
		/// description, so an item that parsed can still be invalid here.
		/// </summary>
		public bool IsValid
		{
			get { return m_strTitle.Length>0 && m_strDescription.Length>0; }
		}

		/// <summary>
		/// Set to true by the IsUnread and IsVisible setters; nothing else in this class clears it.
		/// </summary>
		public bool IsChanged
		{
			get { return m_bChanged;}
			set {m_bChanged = value;}
		}

		public bool IsUnread
		{
			get {return m_eState == ItemStates.VisibleUnread;}
			// Any assignment counts as a change, even when the state was already the same.
			set 
			{
				if(value)
					m_eState = ItemStates.VisibleUnread;
				else
					m_eState = ItemStates.VisibleRead;
				
				m_bChanged = true;
			}
		}

		public bool IsVisible
		{
			get {return m_eState == ItemStates.VisibleRead || m_eState == ItemStates.VisibleUnread;}
			// Making an item visible again always puts it back to unread, not to its earlier read
			// state; while it is invisible, IsUnread reports false.
			set 
			{
				if(!value)
					m_eState = ItemStates.Invisible;
				else
					m_eState = ItemStates.VisibleUnread;

				m_bChanged = true;
			}
		}

		public string Title
		{
			get {return m_strTitle;}
		}
		
		public string Link
		{
			get {return m_strLink;}
		}

		public string Description
		{
			get {return m_strDescription;}
		}

		/// <summary>
		/// Formatted on first use with the current culture and cached; FromXmlNode clears the cache
		/// so that a newly read date is formatted again.
		/// </summary>
		public string Date
		{
			get 
			{
				if(m_strDate.Length<1)
					m_strDate = m_oDate.ToString("dd MMMM yyyy HH:mm");
				return m_strDate;
			}
		}

		public DateTime DateTime
		{
			get {return m_oDate;}
		}

		public string Author
		{
			get {return m_strAuthor;}
		}
		#endregion

		#region Private Members
		private bool m_bChanged						= false;
		private ItemStates m_eState					= ItemStates.VisibleUnread;
		private string m_strTitle					= "";
		private string m_strLink					= "";
		private string m_strDescription				= "";
		private string m_strDate					= "";
		private string m_strAuthor					= "";
		/// <summary>
		/// Kept when no date element is found, so an item read without a date takes the time it was
		/// created.
		/// </summary>
		private DateTime m_oDate					= DateTime.Now;
		#endregion

		#region xml
		/// <summary>
		/// The date is written as raw ticks and the state as its integer value, both
		/// culture-invariant, which GetDate and FromXmlNodeState read back directly.
		/// </summary>
		public string ToXmlString()
		{
			MELSALIO.RSS.Classes.Xml.Writer Writer = new MELSALIO.RSS.Classes.Xml.Writer();

			Writer.WriteStartElement("se-item");
			Writer.WriteElement("se-title", this.Title);
			Writer.WriteElement("se-desc", this.Description);
			Writer.WriteElement("se-link", this.Link);
			Writer.WriteElement("se-author", this.Author);
			Writer.WriteElement("se-date", m_oDate.Ticks.ToString(NumberFormatInfo.InvariantInfo));
			Writer.WriteElement("se-state", ((int)m_eState).ToString(NumberFormatInfo.InvariantInfo));
			Writer.WriteEndElement();

			return Writer.Close();
		}

		/// <summary>
		/// Only a null node or a missing title makes this fail; every other step returns true even
		/// when it finds nothing.
		/// </summary>
		public bool FromXmlNode(XmlNode oNode)
		{
			if(oNode == null || oNode.ChildNodes == null)
				return false;

			// Title
			if(!this.FromXmlNodeTitle(oNode))
				return false;

			// Description
			if(!this.FromXmlNodeDescription(oNode))
				return false;

			// Author
			if(!this.FromXmlNodeAuthor(oNode))
				return false;

			// Link
			if(!this.FromXmlNodeLink(oNode))
				return false;

			// Date
			if(!this.FromXmlNodeDate(oNode))
				return false;

			// Spezial für iTunes
			if(!this.FromXmlNodeITunes(oNode))
				return false;

			// State
			if(!this.FromXmlNodeState(oNode))
				return false;

			// Zwinge erneute Erzeugung des Datums
			m_strDate = "";

			return true;
		}

		/// <summary>
		/// Falls back from the saved se-title to the feed's title element; when both are empty it
		/// returns false, which rejects the whole item.
		/// </summary>
		private bool FromXmlNodeTitle(XmlNode oNode)
		{
			// Title
			m_strTitle = MELSALIO.RSS.Classes.Xml.Reader.GetNodeText(oNode, "se-title", "");
			if(m_strTitle.Length > 0)
				return true;

			// Title
			m_strTitle = MELSALIO.RSS.Classes.Xml.Reader.GetNodeText(oNode, "title", "");
			if(m_strTitle.Length>0)
				return true;

			return false;
		}

		private bool FromXmlNodeDescription(XmlNode oNode)
		{
			// Description
			m_strDescription = MELSALIO.RSS.Classes.Xml.Reader.GetNodeText(oNode, "se-desc", "");
			if(m_strDescription.Length > 0)
				return true;

			// Description - RSS 2.0
			string strDesc1 = MELSALIO.RSS.Classes.Xml.Reader.GetNodeText(oNode, "content:encoded", "");
			string strDesc2 = MELSALIO.RSS.Classes.Xml.Reader.GetNodeText(oNode, "description", "");
			if(strDesc2.Length < strDesc1.Length)
				strDesc2 = strDesc1;
			m_strDescription = strDesc2;
			if(m_strDescription.Length > 0)
				return true;

			// Description - ATOM
			m_strDescription = MELSALIO.RSS.Classes.Xml.Reader.GetNodeText(oNode, "content", "");

			return true;
		}

		private bool FromXmlNodeLink(XmlNode oNode)
		{
			// Link
			m_strLink = MELSALIO.RSS.Classes.Xml.Reader.GetNodeText(oNode, "se-link", "");
			if(m_strLink.Length>0)
				return true;

			// Link in Echt
			System.Collections.Generic.List<XmlNode> oNLinks = MELSALIO.RSS.Classes.Xml.Reader.GetNodes(oNode, "link");
			if(oNLinks == null || oNLinks.Count < 1)
				return true;

			// RSS 2.0
			if(oNLinks.Count == 1 && oNLinks[0].ChildNodes.Count == 1)
			{
				if(oNLinks[0].ChildNodes[0].NodeType == XmlNodeType.Text || oNLinks[0].ChildNodes[0].NodeType == XmlNodeType.CDATA)
				{
					m_strLink = MELSALIO.RSS.Classes.Xml.Reader.GetNodeText(oNLinks[0].ChildNodes[0]);
				}
			}
			if(m_strLink.Length>0)
				return true;

			// RSS 1.0 + ATOM
			for(int i = 0; i < oNLinks.Count; i++)
			{
				string strRel = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNLinks[i], "rel", "");
				string strLink = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNLinks[i], "href", "");
				if(strLink.Length < 1)
					continue;

				// Sammle Daten
				if(m_strLink.Length<1 && strRel.ToLower() == "self")
					m_strLink = strLink;
				else if(strRel.ToLower() == "" || strRel.ToLower() == "alternate")
					m_strLink = strLink;
			}

			return true;
		}

		private bool FromXmlNodeAuthor(XmlNode oNode)
		{
			// Author
			m_strAuthor = MELSALIO.RSS.Classes.Xml.Reader.GetNodeText(oNode, "se-author", "");
			if(m_strAuthor.Length > 0)
				return true;
			
			// Author RSS 2.0
			m_strAuthor = MELSALIO.RSS.Classes.Xml.Reader.GetNodeText(oNode, "dc:creator", "");
			if(m_strAuthor.Length > 0)
				return true;

			// Author RSS 1.0 + ATOM 1.0
			XmlNode oNAuthor = MELSALIO.RSS.Classes.Xml.Reader.GetNode(oNode, "author");
			if(oNAuthor == null)
				return true;

			if(oNAuthor.ChildNodes.Count == 1)
			{
				if(oNAuthor.ChildNodes[0].NodeType == XmlNodeType.Text || oNAuthor.ChildNodes[0].NodeType == XmlNodeType.CDATA)
				{
					m_strAuthor = MELSALIO.RSS.Classes.Xml.Reader.GetNodeText(oNAuthor.ChildNodes[0]);
				}
			}
			if(m_strAuthor.Length > 0)
				return true;

			m_strAuthor = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNAuthor, "name", "");

			return true;
		}

		private bool FromXmlNodeDate(XmlNode oNode)
		{
			// Sources are tried in the order se-date, pubdate, dc:date, updated, published, and
			// the first non-empty one is parsed by GetDate.
			string strDate = "";

			// MELSALIO-DATE
			strDate = MELSALIO.RSS.Classes.Xml.Reader.GetNodeText(oNode, "se-date", "");
			if(strDate.Length > 0)
			{
				m_oDate = GetDate(strDate);
				return true;
			}

			// RSS 2.0
			strDate = MELSALIO.RSS.Classes.Xml.Reader.GetNodeText(oNode, "pubdate", "");
			
			// RSS 1.0
			if(strDate.Length < 1)
				strDate = MELSALIO.RSS.Classes.Xml.Reader.GetNodeText(oNode, "dc:date", "");
			if(strDate.Length > 0)
			{
				m_oDate = GetDate(strDate);
				return true;
			}

			// ATOM 1.0
			strDate = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNode, "updated", "");
			if(strDate.Length < 1)
				strDate = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNode, "published", "");
			if(strDate.Length > 0)
			{
				m_oDate = GetDate(strDate);
				return true;
			}

			return true;
		}

		private bool FromXmlNodeState(XmlNode oNode)
		{
			// Neu MELSALIO
			string strState1 = MELSALIO.RSS.Classes.Xml.Reader.GetNodeText(oNode, "se-unread", "");
			if(strState1.Length > 0)
			{
				if(strState1 == "1")
					m_eState = ItemStates.VisibleUnread;
				else
					m_eState = ItemStates.VisibleRead;
				return true;
			}

			// Neu MELSALIO 3.0.1
			string strState2 = MELSALIO.RSS.Classes.Xml.Reader.GetNodeText(oNode, "se-state", "2");
			int nState2 = 0;
			if(!int.TryParse(strState2, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out nState2))
				nState2 = 2;
			m_eState = (ItemStates)nState2;
			
			return true;
		}

		/// <summary>
		/// Only items with an enclosure that has attributes and a non-empty url are changed.
		/// </summary>
		private bool FromXmlNodeITunes(XmlNode oNode)
		{
			if(oNode == null)
				return true;

			XmlNode oNEnclosure = MELSALIO.RSS.Classes.Xml.Reader.GetNode(oNode, "enclosure");
			if(oNEnclosure == null || oNEnclosure.Attributes == null || oNEnclosure.Attributes.Count < 1)
				return true;

			// Daten Sammeln
			string strLink = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNEnclosure, "url", "");
			string strFileLength = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNEnclosure, "length", "");
			string strFileType = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNEnclosure, "type", "");
			if(strLink.Length < 1)
				return true;

			// iTunes-Daten
			string strItAuthor = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNode, "itunes:author", "");
			string strItCat = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNode, "itunes:category", "");
			string strItImg = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNode, "itunes:image", "");
			string strItDur = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNode, "itunes:duration", "");
			string strItKey = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNode, "itunes:keywords", "");
			string strItNFU = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNode, "itunes:new-feed-url", "");
			string strItSub = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNode, "itunes:subtitle", "");
			string strItSum = MELSALIO.RSS.Classes.Xml.Reader.GetValue(oNode, "itunes:summary", "");

			// Link and title are filled only when the earlier steps left them empty; a
			// new-feed-url is preferred over the enclosure url.
			if(m_strLink.Length < 1)
			{
				// new-feed is important
				if(strItNFU.Length > 0)
					m_strLink = strItNFU;
				else
					m_strLink = strLink;
			}
			if(m_strTitle.Length < 1)
				m_strTitle = strLink;
			
			// Description
			if(m_strDescription.Length > 0)
				m_strDescription += "<br><br>";
			m_strDescription += "<b><a href=\"" + WebUtility.HtmlEncode(strLink) + "\">" + WebUtility.HtmlEncode(strLink) + "</a></b><br><br>";
			if(strFileType.Length > 0)
				m_strDescription += "File Type: " + WebUtility.HtmlEncode(strFileType) + "<br>";
			if(strFileLength.Length > 0)
				m_strDescription += "File Size: " + WebUtility.HtmlEncode(Common.FileSizeToString(strFileLength)) + " (" + WebUtility.HtmlEncode(strFileLength) + " Bytes)<br>";
			if(strItDur.Length > 0)
				m_strDescription += "Duration: " + WebUtility.HtmlEncode(strItDur) + "<br>";
			if(strItAuthor.Length > 0)
				m_strDescription += "Author: " + WebUtility.HtmlEncode(strItAuthor) + "<br>";
			if(strItCat.Length > 0)
				m_strDescription += "Category: " + WebUtility.HtmlEncode(strItCat) + "<br>";
			if(strItKey.Length > 0)
				m_strDescription += "Keywords: " + WebUtility.HtmlEncode(strItKey) + "<br>";
			if(strItSub.Length > 0)
				m_strDescription += "Description: " + WebUtility.HtmlEncode(strItSub) + "<br>";
			if(strItSum.Length > 0)
				m_strDescription += "Summary: " + WebUtility.HtmlEncode(strItSum) + "<br>";
			if(strItImg.Length > 0)
				m_strDescription += "<br><img src=\"" + WebUtility.HtmlEncode(strItImg) + "\"><br>";

			return true;
		}
		#endregion

		#region Methods
		/// <summary>
		/// A value that parses as a long is taken as ticks, matching what ToXmlString writes; other
		/// text goes to Common.StringToDateTime, and empty or unparsable input yields the current
		/// time.
		/// </summary>
		private DateTime GetDate(string strDate)
		{
			if(strDate == null || strDate.Length < 1)
				return DateTime.Now;

			// Try Ticks
			long nTicks = 0;
			if(long.TryParse(strDate, out nTicks))
				return new DateTime(nTicks);

			DateTime oDate;
			if(Common.StringToDateTime(strDate, out oDate))
				return oDate;

			return DateTime.Now;
		}
		#endregion
	}
}
