/*
 * Holds one feed channel, made of a title and an Items list, and loads it from one of four XML
 * layouts or writes it back out. Each FromXmlNode* method empties the item list and then walks the
 * direct children of the given node. It takes the title from the element named for that format and
 * parses each item or entry element through Item.FromXmlNode. ToXmlString writes the se-channel
 * layout that FromXmlNodeSe reads back. IsChanged is true when the channel's own flag is set or
 * when any of its items reports a change.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using MELSALIO.RSS.Classes.Xml;

namespace MELSALIO.RSS.Classes.IO
{
	using Reader = MELSALIO.RSS.Classes.Xml.Reader;

	public class Channel
	{
		Items			m_oItems = new Items();

		string			m_strTitle			= "";

		bool			m_bChanged			= false;



		public bool IsChanged
		{
			get
			{
				// The own flag is set by ItemRemove or by callers such as File.AppendFile;
				// otherwise the answer comes from the items.
				if(m_bChanged)
					return true;

				return m_oItems.IsChanged;
			}

			set
			{
				m_bChanged = value;
			}
		}

		public bool IsUnread
		{
			set
			{
				this.Items.IsUnread = value;
			}
		}

		public int UnreadCount
		{
			get
			{
				return m_oItems.UnreadCount;
			}
		}



		public Items Items
		{
			get
			{
				return m_oItems;
			}
		}

		public string Title
		{
			get
			{
				return m_strTitle;
			}
		}



		public string ToXmlString()
		{
			Writer oWriter = new Writer();

			oWriter.WriteStartElement("se-channel");
			oWriter.WriteElement("se-title", this.Title);

			// Item XML is joined into one string and written raw, so the item markup is inserted
			// as-is rather than escaped as text.
			string strAllItems = "";
			for(int i = 0; i < m_oItems.Count; i++) {
				strAllItems += m_oItems[i].ToXmlString();
			}
			oWriter.WriteRaw(strAllItems);

			oWriter.WriteEndElement();

			return oWriter.Close();
		}

		public bool FromXmlNodeSe(XmlNode oNode)
		{
			// The items are cleared before the null check, so a failed call leaves the channel
			// empty, but the title from an earlier load stays.
			m_oItems.Clear();
			if(oNode == null || oNode.ChildNodes == null)
				return false;

			try
			{
				// One Item is reused until a parse succeeds, and a fresh one is created only after
				// it is added, so each added item is a distinct object.
				Item oItem = new Item();

				for(int i = 0; i < oNode.ChildNodes.Count; i++) {
					string strNodeName = oNode.ChildNodes[i].Name.ToLower();

					if(strNodeName == "se-title") {
						m_strTitle = Reader.GetNodeText(oNode.ChildNodes[i]);
					}
					else if(strNodeName == "se-item") {
						if(oItem.FromXmlNode(oNode.ChildNodes[i])) {
							m_oItems.Add(oItem);
							oItem = new Item();
						}
					}
				}

				return true;
			}
			catch {}

			return false;
		}

		public bool FromXmlNodeRss(XmlNode oNode)
		{
			m_oItems.Clear();
			if(oNode == null || oNode.ChildNodes == null)
				return false;

			try
			{
				Item oItem = new Item();

				for(int i = 0; i < oNode.ChildNodes.Count; i++) {
					string strNodeName = oNode.ChildNodes[i].Name.ToLower();

					if(strNodeName == "title") {
						m_strTitle = Reader.GetNodeText(oNode.ChildNodes[i]);
					}
					else if(strNodeName == "item") {
						if(oItem.FromXmlNode(oNode.ChildNodes[i])) {
							m_oItems.Add(oItem);
							oItem = new Item();
						}
					}
				}

				return true;
			}
			catch {}

			return false;
		}

		public bool FromXmlNodeRdf(XmlNode oNode)
		{
			m_oItems.Clear();

			if(oNode == null || oNode.ChildNodes == null) {
				return false;
			}

			try
			{
				Item oItem = new Item();

				for(int i = 0; i < oNode.ChildNodes.Count; i++) {
					string strNodeName = oNode.ChildNodes[i].Name.ToLower();

					if(strNodeName == "channel") {
						// In RDF the title sits inside the channel element, while the items are
						// siblings of channel under the root.
						m_strTitle = Reader.GetNodeText(oNode.ChildNodes[i], "title", m_strTitle);
					}
					else if(strNodeName == "item") {
						if(oItem.FromXmlNode(oNode.ChildNodes[i])) {
							m_oItems.Add(oItem);
							oItem = new Item();
						}
					}
				}

				return true;
			}
			catch {}

			return false;
		}

		public bool FromXmlNodeAtom(XmlNode oNode)
		{
			m_oItems.Clear();
			if(oNode == null || oNode.ChildNodes == null) {
				return false;
			}

			try
			{
				Item oItem = new Item();

				for(int i = 0; i < oNode.ChildNodes.Count; i++) {
					string strNodeName = oNode.ChildNodes[i].Name.ToLower();

					if(strNodeName == "title") {
						m_strTitle = Reader.GetNodeText(oNode.ChildNodes[i]);
					}
					else if(strNodeName == "entry") {
						if(oItem.FromXmlNode(oNode.ChildNodes[i])) {
							m_oItems.Add(oItem);
							oItem = new Item();
						}
					}
				}

				return true;
			}
			catch {}

			return false;
		}

		public void ItemRemove(Item oItem)
		{
			try
			{
				// Only an item found in this channel is affected; it stays in the list with
				// IsVisible cleared, and the channel is marked changed so the next File.ToXmlFile
				// writes it.
				int nItemIndex = this.Items.IndexOf(oItem);
				if(nItemIndex >= 0) {
					oItem.IsVisible = false;

					m_bChanged = true;
				}
			}
			catch {}
		}
	}
}
