/*
 * Loads a feed file by probing its root in a fixed order: se-rss, then rss, then rdf:rdf, then
 * feed, using the first one found. It saves only the se-rss layout, and only when something has
 * changed. AppendFile reads another file into a new File and merges it into the current channels.
 * Channels are matched by title and items by date. With bKeepRecentOnly, it then uses MaskChannels
 * to drop old items that the new file no longer lists.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using MELSALIO.RSS.Classes.Xml;

namespace MELSALIO.RSS.Classes.IO
{
	using Reader = MELSALIO.RSS.Classes.Xml.Reader;

	public class File
	{
		Channels			m_oChannels	= new Channels();



		public bool IsChanged
		{
			get
			{
				return m_oChannels.IsChanged;
			}
		}

		public bool IsUnread
		{
			set
			{
				m_oChannels.IsUnread = value;
			}
		}

		public int UnreadCount
		{
			get
			{
				return m_oChannels.UnreadCount;
			}
		}



		public Channels Channels
		{
			get
			{
				return m_oChannels;
			}
		}

		public bool FromXmlFile(string strFilePath)
		{
			try
			{
				m_oChannels.Clear();
				// A missing file is a success with no channels.
				if(!System.IO.File.Exists(strFilePath))
					return true;

				XmlDocument oXmlDocument = new XmlDocument();
				// With a null resolver, external DTDs and entities are not fetched while the file
				// loads.
				oXmlDocument.XmlResolver = null;
				oXmlDocument.Load(strFilePath);

				XmlNode oXmlNodeRoot = null;

				//Try to find the se-rss node.
				if(oXmlNodeRoot == null) {
					oXmlNodeRoot = Reader.GetNode(oXmlDocument, "se-rss");

					if(oXmlNodeRoot != null) {
						// A loader failure is turned into an exception so the catch below clears
						// the channels and returns false.
						if(!m_oChannels.FromXmlNodeSe(oXmlNodeRoot))
							throw new Exception();
					}
				}

				//Try to find the rss nodes.
				if(oXmlNodeRoot == null) {
					// FromXmlNodeRss clears the list on each call, so only the channels of the
					// last non-empty rss node remain. Because oXmlNodeRoot is left non-null
					// whenever any rss node exists, the rdf and feed probes are then skipped.
					List<XmlNode> aRssNodes = Reader.GetNodes(oXmlDocument, "rss");
					if(aRssNodes.Count >= 1) {
						for(int i = 0; i < aRssNodes.Count; i++) {
							oXmlNodeRoot = aRssNodes[i];
							if(oXmlNodeRoot.ChildNodes.Count <= 0)
								continue;

							if(!m_oChannels.FromXmlNodeRss(oXmlNodeRoot))
								throw new Exception();
						}
					}
				}

				//Try to find the rdf node.
				if(oXmlNodeRoot == null) {
					oXmlNodeRoot = Reader.GetNode(oXmlDocument, "rdf:rdf");

					if(oXmlNodeRoot != null) {
						if(!m_oChannels.FromXmlNodeRdf(oXmlNodeRoot))
							throw new Exception();
					}
				}

				//Try to find the feed node.
				if(oXmlNodeRoot == null) {
					oXmlNodeRoot = Reader.GetNode(oXmlDocument, "feed");

					if(oXmlNodeRoot != null) {
						if(!m_oChannels.FromXmlNodeAtom(oXmlNodeRoot))
							throw new Exception();
					}
				}

				return true;
			}
			catch {}

			// Reached only after an exception, so a partial load is never kept.
			m_oChannels.Clear();

			return false;
		}

		public bool ToXmlFile(string strFilePath)
		{
			// Unchanged data returns at once and leaves the file on disk as it is.
			if(!this.IsChanged)
				return true;
			if(strFilePath == null || strFilePath.Length < 1)
				return false;

			try
			{
				// The old file is deleted first, so saving with no channels removes the file and
				// writes nothing.
				if(System.IO.File.Exists(strFilePath))
					System.IO.File.Delete(strFilePath);
			}
			catch {}

			if(m_oChannels.Count < 1) //There are no channels to write, so we return true to indicate no error occurred.
				return true;

			try
			{
				XmlWriterSettings oWriterSettings = new XmlWriterSettings();

				oWriterSettings.Indent = true;
				oWriterSettings.OmitXmlDeclaration = false;
				oWriterSettings.Encoding = Encoding.UTF8;

				XmlWriter oFile = XmlWriter.Create(strFilePath, oWriterSettings);

				// Each channel's se-channel XML is inserted raw under se-rss, which is the layout
				// FromXmlFile reads back through FromXmlNodeSe.
				oFile.WriteStartElement("se-rss");

				for(int i = 0; i < m_oChannels.Count; i++) {
					oFile.WriteRaw( m_oChannels[i].ToXmlString() );
				}

				oFile.WriteEndElement();

				oFile.Close();

				return true;
			}
			catch {}

			return false;
		}

		/// <summary>
		/// Returns true when channels or items were added or, with bKeepRecentOnly, when anything
		/// was pruned; it also returns false when the file cannot be read.
		/// </summary>
		public bool AppendFile(string strFilePath, bool bKeepRecentOnly)
		{
			try
			{
				File oFile = new File();

				if(!oFile.FromXmlFile(strFilePath)) {
					return false;
				}

				bool bHasNewItems = false;
				// The masks are built before merging and sized to the existing item counts, with
				// every entry false, meaning not seen in the new file.
				MaskChannels oMaskChannels = new MaskChannels(this.Channels);

				for(int i = 0; i < oFile.Channels.Count; i++) {
					string		strChannelTitle		= oFile.Channels[i].Title;
					int			nChannelIndex		= this.Channels.FindChannelByTitle(strChannelTitle);
					if(nChannelIndex < 0) {
						// A new channel gets no mask list, so pruning, which is limited by
						// Math.Min, never touches it.
						this.Channels.Add(oFile.Channels[i]);
						oFile.Channels[i].IsChanged = true;
						bHasNewItems = true;
					}
					else {
						for(int j = 0; j < oFile.Channels[i].Items.Count; j++) {
							string strItemDate = oFile.Channels[i].Items[j].Date;
							// Items with an empty date are skipped, because the date is the only
							// identity used for matching.
							if(strItemDate.Length >= 1) {
								int nItemIndex = this.Channels[nChannelIndex].Items.FindByDate(strItemDate);
								if(nItemIndex < 0) {
									this.Channels[nChannelIndex].Items.Add( oFile.Channels[i].Items[j] );
									// The appended item's flag is set to true, which keeps the
									// mask aligned with the item list and saves the item from
									// pruning.
									oMaskChannels[nChannelIndex].Add(true);
									this.Channels[nChannelIndex].IsChanged = true;
									bHasNewItems = true;
								}
								else {
									oMaskChannels.Set(nChannelIndex, nItemIndex);
								}
							}
						}
					}
				}

				if(bKeepRecentOnly) {
					// Old items missing from the new file are removed, and so is any channel left
					// empty.
					bHasNewItems |= oMaskChannels.RemoveUnmasked(this.Channels);
				}

				return bHasNewItems;
			}
			catch {}

			return false;
		}



		/// <summary>
		/// One flag per item of a channel, where true means keep.
		/// </summary>
		class MaskList : List<bool>
		{
			public MaskList()
			{
			}

			public MaskList(int nSize, bool bValue)
			{
				this.Create(nSize, bValue);
			}

			public MaskList(Channel oChannel)
			{
				this.Create(oChannel);
			}



			public void Create(int nSize, bool bValue)
			{
				this.Clear();

				for(int i = 0; i < nSize; i++) {
					this.Add(bValue);
				}
			}

			public void Create(Channel oChannel)
			{
				this.Create(oChannel.Items.Count, false);
			}

			public bool RemoveUnmasked(Channel oChannel)
			{
				bool bFoundUnmasked = false;

				try
				{
					// The loop runs backwards so that RemoveAt does not shift indices still
					// waiting to be checked; for the mask [true, false, false] it removes item 2
					// and then item 1.
					for(int i = this.Count - 1; i >= 0; i--) {
						if(!this[i]) {
							oChannel.Items.RemoveAt(i);
							bFoundUnmasked = true;
						}
					}
				}
				catch {}

				return bFoundUnmasked;
			}
		}

		class MaskChannels : List<MaskList>
		{
			public MaskChannels(Channels oChannels)
			{
				this.Create(oChannels);
			}



			public void Create(Channels oChannels)
			{
				this.Clear();

				for(int i = 0; i < oChannels.Count; i++) {
					this.Add(new MaskList( oChannels[i] ));
				}
			}

			public void Set(int nChannel, int nItem)
			{
				this[nChannel][nItem] = true;
			}

			public bool RemoveUnmasked(Channels oChannels)
			{
				bool bFoundUnmasked = false;

				try
				{
					// The loop also runs backwards over the channels, so removing an emptied
					// channel keeps the lower indices valid.
					for(int i = Math.Min(this.Count, oChannels.Count) - 1; i >= 0; i--) {
						bFoundUnmasked |= this[i].RemoveUnmasked( oChannels[i] );

						if(oChannels[i].Items.Count < 1) {
							oChannels.RemoveAt(i);
							bFoundUnmasked = true;
						}
					}
				}
				catch {}

				return bFoundUnmasked;
			}
		}
	}
}
