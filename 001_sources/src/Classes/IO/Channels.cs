/*
 * Keeps the list of channels from one file and combines their change and unread state. The loaders
 * clear the list first. RSS may hold several channel elements, while an RDF or Atom root gives
 * exactly one channel. Lookup helpers find a channel by title or locate an item across all
 * channels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace MELSALIO.RSS.Classes.IO
{
	public class Channels : List<Channel>
	{
		public bool IsChanged
		{
			get
			{
				if(this.Count >= 1) {
					for(int i = 0; i < this.Count; i++) {
						if(this[i].IsChanged)
							return true;
					}
				}

				return false;
			}
		}

		public bool IsUnread
		{
			set
			{
				for(int i = 0; i < this.Count; i++) {
					this[i].IsUnread = value;
				}
			}
		}

		public int UnreadCount
		{
			get
			{
				int nUnreadCount = 0;

				for(int i = 0; i < this.Count; i++) {
					nUnreadCount += this[i].UnreadCount;
				}

				return nUnreadCount;
			}
		}



		public bool FromXmlNodeSe(XmlNode oNode)
		{
			this.Clear();

			// A null node counts as failure, while a node with no child list counts as success
			// with an empty list.
			if(oNode == null)
				return false;
			if(oNode.ChildNodes == null)
				return true;

			try
			{
				Channel oChannel = new Channel();

				for(int i = 0; i < oNode.ChildNodes.Count; i++) {
					string strNodeName = oNode.ChildNodes[i].Name.ToLower();

					if(strNodeName == "se-channel") {
						// A channel is added only when it parsed, and a new instance is made after
						// each add.
						if(oChannel.FromXmlNodeSe(oNode.ChildNodes[i])) {
							this.Add(oChannel);
							oChannel = new Channel();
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
			this.Clear();

			if(oNode == null)
				return false;
			if(oNode.ChildNodes == null)
				return true;

			try
			{
				Channel oChannel = new Channel();

				for(int i = 0; i < oNode.ChildNodes.Count; i++) {
					string strNodeName = oNode.ChildNodes[i].Name.ToLower();

					if(strNodeName == "channel") {
						if(oChannel.FromXmlNodeRss(oNode.ChildNodes[i])) {
							this.Add(oChannel);
							oChannel = new Channel();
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
			this.Clear();

			if(oNode == null)
				return false;
			if(oNode.ChildNodes == null)
				return true;

			try
			{
				Channel oChannel = new Channel();

				// The whole RDF root is passed, because the items are siblings of the channel
				// element and not inside it.
				if(oChannel.FromXmlNodeRdf(oNode)) {
					this.Add(oChannel);
				}

				return true;
			}
			catch {}

			return false;
		}

		public bool FromXmlNodeAtom(XmlNode oNode)
		{
			this.Clear();

			if(oNode == null)
				return false;
			if(oNode.ChildNodes == null)
				return true;

			try
			{
				Channel oChannel = new Channel();

				if(oChannel.FromXmlNodeAtom(oNode)) {
					this.Add(oChannel);
				}

				return true;
			}
			catch {}

			return false;
		}



		public int FindChannelByTitle(string strTitle)
		{
			// The comparison ignores case and returns the first match, or -1 if there is none.
			string str = strTitle.ToLower();
			for(int i = 0; i < this.Count; i++) {
				if(this[i].Title.ToLower() == str) {
					return i;
				}
			}

			return -1;
		}

		/// <summary>
		/// The result's X is the channel index and its Y is the item index from Items.IndexOf; (-1,
		/// -1) means no channel holds the item.
		/// </summary>
		public Point FindItemByItem(Item oItem)
		{
			for(int i = 0; i < this.Count; i++) {
				int nItemIndex = this[i].Items.IndexOf(oItem);
				if(nItemIndex >= 0) {
					return new Point(i, nItemIndex);
				}
			}

			return new Point(-1, -1);
		}
	}
}
