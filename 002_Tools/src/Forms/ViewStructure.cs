/*
 * A user control that shows the channels of an RSS file as a tree, with each channel's item values
 * as children. Selecting a node shows its model object in the detail view below. Each tree node's
 * Tag holds its model object, and channel versus item is decided by the exact Tag type.
 * SetToControls rebuilds the whole tree from the file. Create and duplicate add single nodes,
 * while delete and move change the model and then rebuild. Every edit sets the file's Changed
 * flag, and nothing happens until FileRSS is assigned.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using MELSALIO.RSS.Classes;
using MELSALIO.RSS.Classes.Localization;

namespace MELSALIO.RSS.Forms
{
	public partial class ViewStructure : UserControl, ILocalizeWindow
	{
		/// <summary>
		/// These indices follow the key order in imageList1: 0 for channel nodes and 1 for item
		/// nodes.
		/// </summary>
		private const int c_nImageIndexChannel  = 0;
		private const int c_nImageIndexTopic    = 1;

		/// <summary>
		/// While this is null, every public operation returns without doing anything.
		/// </summary>
		private File m_oFileRSS = null;
		public File FileRSS
		{
			get {return m_oFileRSS;}
			set {m_oFileRSS = value;}
		}

		public ViewStructure()
		{
			InitializeComponent();

			// Channels are the roots and cannot be collapsed, so root lines would add nothing.
			treeViewStructure.ShowRootLines = false;

			treeViewStructure.BeforeCollapse += new TreeViewCancelEventHandler(treeViewStructure_BeforeCollapse);
			treeViewStructure.AfterSelect += new TreeViewEventHandler(treeViewStructure_AfterSelect);
			treeViewStructure.NodeMouseClick += new TreeNodeMouseClickEventHandler(treeViewStructure_NodeMouseClick);

			contextChannelCreate.Click += new EventHandler(ChannelCreate);
			contextChannelDelete.Click += new EventHandler(ChannelDelete);
			contextChannelAddTopic.Click += new EventHandler(TopicCreate);

			contextTopicCreate.Click += new EventHandler(TopicCreate);
			contextTopicDuplicate.Click += new EventHandler(TopicDuplicate);
			contextTopicDelete.Click += new EventHandler(TopicDelete);
			contextTopicMoveUp.Click += new EventHandler(TopicMoveUp);
			contextTopicMoveDown.Click += new EventHandler(TopicMoveDown);
		}

		public void OnLocalize()
		{
			// Texts fall back to the English defaults when a key is missing. The channel "add
			// topic" entry shares its key with the topic "create" entry. If a lookup throws, the
			// remaining texts keep their old values, but viewInfo is still localized.
			this.SuspendLayout();

			try
			{
				Localizer oLoc = Localizer.Main;
				contextChannelCreate.Text   = oLoc.Get("Forms-Writer-Main-Menu-Edit-ChannelCreate", "Create new channel");
				contextChannelDelete.Text   = oLoc.Get("Forms-Writer-Main-Menu-Edit-ChannelDelete", "Delete current channel...");
				contextChannelAddTopic.Text = oLoc.Get("Forms-Writer-Main-Menu-Edit-TopicCreate"  , "Create new message in current channel");

				contextTopicCreate.Text     = oLoc.Get("Forms-Writer-Main-Menu-Edit-TopicCreate"   , "Create new message in current channel");
				contextTopicDuplicate.Text  = oLoc.Get("Forms-Writer-Main-Menu-Edit-TopicDuplicate", "Create copy of current message");
				contextTopicDelete.Text     = oLoc.Get("Forms-Writer-Main-Menu-Edit-TopicDelete"   , "Delete current message...");
				contextTopicMoveUp.Text     = oLoc.Get("Forms-Writer-Main-Menu-Edit-TopicMoveUp"   , "Move current message up");
				contextTopicMoveDown.Text   = oLoc.Get("Forms-Writer-Main-Menu-Edit-TopicMoveDown" , "Move current message down");
			}
			catch
			{
				// Do nothing
			}

			viewInfo.OnLocalize();

			this.ResumeLayout();
		}

		private void treeViewStructure_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
		{
			try
			{
				// Cancels collapsing for channel nodes so their items always stay visible. A node
				// with a null Tag throws here, the exception is swallowed, and that node is
				// allowed to collapse.
				if (e.Node.Tag.GetType() == typeof(KeyValuesChannel))
					e.Cancel = true;
			}
			catch
			{
				// Do nothing
			}
		}

		private void treeViewStructure_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			try
			{
				// Only right-clicks on nodes that carry a model object open a menu.
				if (e.Button != MouseButtons.Right || e.Node == null || e.Node.Tag == null)
					return;

				// The clicked node is selected first because every menu action works on
				// SelectedNode, not on the node under the mouse.
				treeViewStructure.SelectedNode = e.Node;
				treeViewStructure.Focus();

				Point oLocation = this.PointToScreen(e.Location);

				if (e.Node.Tag.GetType() == typeof(KeyValuesChannel))
					contextMenuChannel.Show(oLocation);
				else
					contextMenuTopic.Show(oLocation);
			}
			catch
			{
				// Do nothing
			}
		}

		private void treeViewStructure_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// With no selection or an untagged node, the detail view is hidden and keeps its
			// previous Value.
			if (treeViewStructure.SelectedNode == null || treeViewStructure.SelectedNode.Tag == null)
			{
				if (viewInfo.Visible)
					viewInfo.Visible = false;

				return;
			}
			else
			{
				if (!viewInfo.Visible)
					viewInfo.Visible = true;
			}

			// Unsubscribing from the old value before switching means edits to a value that is no
			// longer shown cannot retitle whichever node is now selected.
			if (viewInfo.Value != null) viewInfo.Value.Updated -= new EventHandler(SelectedItemText_Updated);

			viewInfo.Value = treeViewStructure.SelectedNode.Tag as KeyValue;

			if (viewInfo.Value != null) viewInfo.Value.Updated += new EventHandler(SelectedItemText_Updated);
		}

		private void SelectedItemText_Updated(object sender, EventArgs e)
		{
			// Keeps the node label in sync with edits: the file is marked changed and the selected
			// node takes the edited value's title, or "Title" if it has none.
			if (m_oFileRSS == null || treeViewStructure.SelectedNode == null) return;

			try
			{
				m_oFileRSS.Changed = true;

				if (viewInfo.Value != null) treeViewStructure.SelectedNode.Text = viewInfo.Value.Values.Get("title", "Title");
			}
			catch
			{
				// Do nothing
			}
		}

		public void SetToControls()
		{
			// Clears the tree and rebuilds it from the file. Each channel becomes a root, and only
			// values named "item" (in any case) become children, so values such as title or link
			// never appear as nodes. For example, a channel whose values are [title, link, item,
			// item] gets two child nodes.
			if(m_oFileRSS == null) return;

			treeViewStructure.BeginUpdate();
			treeViewStructure.Nodes.Clear();

			string strChannel = Localizer.Main.Get("Forms-Writer-Main-Other-Channel", "Channel");
			string strTopic   = Localizer.Main.Get("Forms-Writer-Main-Other-Topic"  , "Message");

			for(int i=0; i<m_oFileRSS.Channels.Count; i++)
			{
				KeyValuesChannel oChannel = m_oFileRSS.Channels[i];

				TreeNode oNodeChannel = new TreeNode(oChannel.Values.Get("title", strChannel));
				oNodeChannel.Tag = oChannel;
				oNodeChannel.SelectedImageIndex = oNodeChannel.ImageIndex = c_nImageIndexChannel;

				for(int j=0; j < oChannel.Values.Count; j++)
				{
					if(oChannel.Values[j].Name.ToLower() != "item") continue;

					KeyValue  oTopic     = oChannel.Values[j];
					TreeNode  oNodeTopic = new TreeNode(oTopic.Values.Get("title", strTopic));
					oNodeTopic.Tag = oTopic;
					oNodeTopic.SelectedImageIndex = oNodeTopic.ImageIndex = c_nImageIndexTopic;

					oNodeChannel.Nodes.Add(oNodeTopic);
				}

				treeViewStructure.Nodes.Add(oNodeChannel);
			}

			// All channels are expanded, and BeforeCollapse keeps them expanded.
			treeViewStructure.ExpandAll();

			// Rebuilding discards the previous selection. The first channel is selected instead,
			// which refills the detail view through AfterSelect.
			if (treeViewStructure.Nodes.Count > 0) treeViewStructure.SelectedNode = treeViewStructure.Nodes[0];

			treeViewStructure.EndUpdate();
			treeViewStructure.Focus();
		}

		// Channel
		public void ChannelCreate(object sender, EventArgs e)
		{
			// Appends a channel with placeholder title, link and description. Its node is added at
			// the end without a rebuild and then selected, which loads it into the detail view.
			if (m_oFileRSS == null) return;

			string strChannel     = Localizer.Main.Get("Forms-Writer-Main-Other-Channel"    , "Channel");
			string strDescription = Localizer.Main.Get("Forms-Writer-Main-Other-Description", "Description");
			
			KeyValuesChannel oChannel = new KeyValuesChannel();
			oChannel.Set("title", strChannel);
			oChannel.Set("link", "http://");
			oChannel.Set("description", strDescription);

			m_oFileRSS.Channels.Add(oChannel);
			m_oFileRSS.Changed = true;

			TreeNode oNodeChannel = new TreeNode(strChannel);
			oNodeChannel.Tag = oChannel;
			oNodeChannel.SelectedImageIndex = oNodeChannel.ImageIndex = c_nImageIndexChannel;

			treeViewStructure.Nodes.Add(oNodeChannel);
			treeViewStructure.SelectedNode = oNodeChannel;
		}

		public void ChannelDelete(object sender, EventArgs e)
		{
			if (m_oFileRSS == null) return;

			TreeNode            oNodeChannel = null;
			KeyValuesChannel    oChannel     = null;

			// This succeeds whether the channel itself or one of its items is selected, because
			// the lookup walks up to the channel.
			if (!GetCurrentChannel(ref oNodeChannel, ref oChannel)) return;

			if (Options.Main.ConfirmChannelDelete)
			{
				string strMsg = Localizer.Main.Get("Messages-Contents-DeleteChannelAndTopics", "Are you sure you want to delete currently selected channel and all its messages?");
				string strTtl = Localizer.Main.Get("Messages-Titles-Confirm", "Confirmation");

				// The confirmation defaults to No, and any answer other than Yes cancels the
				// deletion.
				if (MessageBox.Show(strMsg, strTtl, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
					return;
			}

			m_oFileRSS.Channels.Remove(oChannel);
			m_oFileRSS.Changed = true;

			// After the rebuild, the first channel is selected, if any channel remains.
			SetToControls();
		}

		// Topic
		public void TopicCreate(object sender, EventArgs e)
		{
			// Adds a new item, stamped with the current time as pubDate, to the end of the owning
			// channel's values. This works with either the channel or one of its items selected,
			// and the new node is appended and selected.
			if (m_oFileRSS == null) return;

			TreeNode            oNodeChannel = null;
			KeyValuesChannel    oChannel     = null;

			if (!GetCurrentChannel(ref oNodeChannel, ref oChannel)) return;

			string strTopic       = Localizer.Main.Get("Forms-Writer-Main-Other-Topic"      , "Message");
			string strDescription = Localizer.Main.Get("Forms-Writer-Main-Other-Description", "Description");

			KeyValuesItem oItem = new KeyValuesItem();
			oItem.Set("title", strTopic);
			oItem.Set("link", "http://");
			oItem.Set("description", strDescription);
			oItem.Set("pubDate", Common.DateTimeToString(DateTime.Now));

			oChannel.Values.Add(oItem);
			m_oFileRSS.Changed = true;

			TreeNode oNodeItem = new TreeNode(strTopic);
			oNodeItem.Tag = oItem;
			oNodeItem.SelectedImageIndex = oNodeItem.ImageIndex = c_nImageIndexTopic;

			oNodeChannel.Nodes.Add(oNodeItem);
			treeViewStructure.SelectedNode = oNodeItem;
		}

		public void TopicDuplicate(object sender, EventArgs e)
		{
			if (m_oFileRSS == null) return;

			TreeNode            oNodeChannel = null;
			KeyValuesChannel    oChannel     = null;
			KeyValuesItem       oItem        = null;

			// This fails unless an item is selected, so the command does nothing when a channel is
			// selected.
			if (!GetCurrentChannelAndItem(ref oNodeChannel, ref oChannel, ref oItem)) return;

			string strTopic       = Localizer.Main.Get("Forms-Writer-Main-Other-Topic"      , "Message");
			string strDescription = Localizer.Main.Get("Forms-Writer-Main-Other-Description", "Description");

			KeyValuesItem oNewItem = new KeyValuesItem();
			// Only title, link and description are copied, with defaults when missing. The copy
			// gets a fresh pubDate and is appended at the end of the channel, not next to the
			// original.
			oNewItem.Set("title", oItem.Values.Get("title", strTopic));
			oNewItem.Set("link", oItem.Values.Get("link", "http://"));
			oNewItem.Set("description", oItem.Values.Get("description", strDescription));
			oNewItem.Set("pubDate", Common.DateTimeToString(DateTime.Now));

			oChannel.Values.Add(oNewItem);
			m_oFileRSS.Changed = true;

			TreeNode oNodeItem = new TreeNode(oNewItem.Values.Get("title", strTopic));
			oNodeItem.Tag = oNewItem;
			oNodeItem.SelectedImageIndex = oNodeItem.ImageIndex = c_nImageIndexTopic;

			oNodeChannel.Nodes.Add(oNodeItem);
			treeViewStructure.SelectedNode = oNodeItem;
		}

		public void TopicDelete(object sender, EventArgs e)
		{
			if (m_oFileRSS == null) return;

			// Channel nodes are rejected here, so only item nodes can be deleted this way.
			if (treeViewStructure.SelectedNode == null || treeViewStructure.SelectedNode.Tag == null) return;
			if (treeViewStructure.SelectedNode.Tag.GetType() == typeof(KeyValuesChannel))            return;

			object oToDelete = treeViewStructure.SelectedNode.Tag;

			TreeNode            oNodeChannel = null;
			KeyValuesChannel    oChannel     = null;

			if (!GetCurrentChannel(ref oNodeChannel, ref oChannel)) return;

			if (Options.Main.ConfirmTopicDelete)
			{
				string strMsg = Localizer.Main.Get("Messages-Contents-DeleteTopic", "Are you sure you want to delete currently selected message?");
				string strTtl = Localizer.Main.Get("Messages-Titles-Confirm", "Confirmation");

				if (MessageBox.Show(strMsg, strTtl, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
					return;
			}

			// The object is removed by reference from the values of the channel found above the
			// selection.
			oChannel.Values.Remove(oToDelete as KeyValue);
			m_oFileRSS.Changed = true;

			SetToControls();
		}

		public void TopicMoveUp(object sender, EventArgs e)
		{
			if (m_oFileRSS == null) return;

			if (treeViewStructure.SelectedNode == null || treeViewStructure.SelectedNode.Tag == null) return;
			if (treeViewStructure.SelectedNode.Tag.GetType() == typeof(KeyValuesChannel))            return;

			// The selected Tag is kept so the same object can be reselected after SetToControls
			// resets the selection.
			object   oSelected = treeViewStructure.SelectedNode.Tag;
			KeyValue oToMove   = treeViewStructure.SelectedNode.Tag as KeyValue;

			TreeNode            oNodeChannel = null;
			KeyValuesChannel    oChannel     = null;

			if (!GetCurrentChannel(ref oNodeChannel, ref oChannel)) return;

			int nIndex    = oChannel.Values.IndexOf(oToMove);
			// A result below 1 means the value was not found, or it is first with nothing before
			// it.
			if (nIndex < 1) return;

			int nNextItem = -1;
			// Searches backwards for the nearest earlier value named "item", skipping other values
			// such as title or description.
			for (int i = nIndex-1; i >= 0; i--)
			{
				if (oChannel.Values[i].Name.ToLower() == "item")
				{
					nNextItem = i;
					break;
				}
			}

			if (nNextItem < 0) return;

			KeyValue oNextItem = oChannel.Values[nNextItem];
			// Each remove and insert pair at the same index keeps the list length, so the second
			// pair still lands on nIndex. Example: for [title, link, A, desc, B], moving B (index
			// 4) finds A at 2. The first pair gives [title, link, B, desc, B], and the second
			// gives [title, link, B, desc, A], while desc stays in place.
			oChannel.Values.RemoveAt(nNextItem);
			oChannel.Values.Insert(nNextItem, oToMove);
			oChannel.Values.RemoveAt(nIndex);
			oChannel.Values.Insert(nIndex, oNextItem);

			m_oFileRSS.Changed = true;
			SetToControls();
			// The rebuild selects the first channel, so the moved item is found again by reference
			// and reselected.
			SelectTreeNodeByTag(treeViewStructure.Nodes, oSelected);
		}

		public void TopicMoveDown(object sender, EventArgs e)
		{
			if (m_oFileRSS == null) return;

			if (treeViewStructure.SelectedNode == null || treeViewStructure.SelectedNode.Tag == null) return;
			if (treeViewStructure.SelectedNode.Tag.GetType() == typeof(KeyValuesChannel))            return;

			object   oSelected = treeViewStructure.SelectedNode.Tag;
			KeyValue oToMove   = treeViewStructure.SelectedNode.Tag as KeyValue;

			TreeNode            oNodeChannel = null;
			KeyValuesChannel    oChannel     = null;

			if (!GetCurrentChannel(ref oNodeChannel, ref oChannel)) return;

			int nIndex    = oChannel.Values.IndexOf(oToMove);
			// This returns when the value is not found or sits at index 0.
			if (nIndex < 1) return;

			int nNextItem = -1;
			// Searches forwards for the nearest later "item" value. The swap below then mirrors
			// TopicMoveUp, with nNextItem after nIndex.
			for(int i = nIndex+1; i < oChannel.Values.Count; i++)
			{
				if (oChannel.Values[i].Name.ToLower() == "item")
				{
					nNextItem = i;
					break;
				}
			}

			if (nNextItem < 0) return;

			KeyValue oNextItem = oChannel.Values[nNextItem];
			oChannel.Values.RemoveAt(nNextItem);
			oChannel.Values.Insert(nNextItem, oToMove);
			oChannel.Values.RemoveAt(nIndex);
			oChannel.Values.Insert(nIndex, oNextItem);

			m_oFileRSS.Changed = true;
			SetToControls();
			SelectTreeNodeByTag(treeViewStructure.Nodes, oSelected);
		}

		// Common
		private bool GetCurrentChannel(ref TreeNode oNodeChannel, ref KeyValuesChannel oChannel)
		{
			// Outputs are reset first so callers never see values left over from an earlier call.
			oNodeChannel = null;
			oChannel     = null;

			if (m_oFileRSS == null) return false;

			TreeNode oTempNode = treeViewStructure.SelectedNode;
			// Walks up from the selection to the first node whose Tag is exactly a
			// KeyValuesChannel. It returns false if there is no selection, if a null Tag is met on
			// the way, or if no channel ancestor exists.
			while (true)
			{
				if (oTempNode == null || oTempNode.Tag == null)
					return false;
				else if (oTempNode.Tag.GetType() == typeof(KeyValuesChannel))
				{
					oChannel     = oTempNode.Tag as KeyValuesChannel;
					oNodeChannel = oTempNode;
					break;
				}
				else if (oTempNode.Parent == null)
					return false;

				oTempNode = oTempNode.Parent;
			}

			if (oNodeChannel == null || oChannel == null) return false;

			return true;
		}

		private bool GetCurrentChannelAndItem(ref TreeNode oNodeChannel, ref KeyValuesChannel oChannel, ref KeyValuesItem oItem)
		{
			// This follows the same walk as GetCurrentChannel, but it also records a KeyValuesItem
			// Tag passed on the way up. Because both must be found, it fails when the channel node
			// itself is selected.
			oNodeChannel = null;
			oChannel     = null;
			oItem        = null;

			if (m_oFileRSS == null) return false;

			TreeNode oTempNode = treeViewStructure.SelectedNode;
			while (true)
			{
				if (oTempNode == null || oTempNode.Tag == null)
					return false;
				else if (oTempNode.Tag.GetType() == typeof(KeyValuesItem))
					oItem = oTempNode.Tag as KeyValuesItem;
				else if (oTempNode.Tag.GetType() == typeof(KeyValuesChannel))
				{
					oChannel     = oTempNode.Tag as KeyValuesChannel;
					oNodeChannel = oTempNode;
					break;
				}

				if (oTempNode.Parent == null)
					return false;

				oTempNode = oTempNode.Parent;
			}

			if (oNodeChannel == null || oChannel == null || oItem == null) return false;

			return true;
		}

		/// <summary>
		/// Searches depth-first and compares Tags by reference. It selects the first match and
		/// returns true, which stops the recursion at every level.
		/// </summary>
		private bool SelectTreeNodeByTag(TreeNodeCollection oNodes, object oTag)
		{
			if (oNodes == null || oNodes.Count < 1 || oTag == null) return false;

			for(int i=0; i < oNodes.Count; i++)
			{
				if (oNodes[i].Tag == oTag)
				{
					treeViewStructure.SelectedNode = oNodes[i];
					return true;
				}

				if (SelectTreeNodeByTag(oNodes[i].Nodes, oTag)) return true;
			}

			return false;
		}
	}
}
