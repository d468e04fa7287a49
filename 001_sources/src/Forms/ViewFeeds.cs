using System;
using System.Drawing;
using System.Windows.Forms;

using MELSALIO.RSS.Classes.Localization;
using MELSALIO.RSS.Classes.Reader;

namespace MELSALIO.RSS.Forms
{
	/// <summary>
	/// The tree of folders and feeds
	/// </summary>
	public class ViewFeeds : UserControl, ILocalizeWindow
	{
		public delegate void FeedHandler(Feed oFeed);

		public event EventHandler SelectedItemChanged;
		public event FeedHandler RequestUpdateFeed;
		public event EventHandler RequestUpdateStructure;

		private TreeView treeViewFeeds;
		private Folder m_oFolderRoot = new Folder();
		private bool m_bRefreshing = false;

		public Folder FolderRoot
		{
			get { return m_oFolderRoot; }
			set { m_oFolderRoot = value; }
		}

		public ViewFeeds()
		{
			this.treeViewFeeds = new TreeView();
			this.treeViewFeeds.Dock = DockStyle.Fill;
			this.treeViewFeeds.Name = "treeViewFeeds";
			this.treeViewFeeds.HideSelection = false;
			this.treeViewFeeds.LabelEdit = true;
			this.treeViewFeeds.AfterSelect += new TreeViewEventHandler(treeViewFeeds_AfterSelect);
			this.treeViewFeeds.AfterExpand += new TreeViewEventHandler(treeViewFeeds_AfterExpand);
			this.treeViewFeeds.AfterCollapse += new TreeViewEventHandler(treeViewFeeds_AfterExpand);
			this.treeViewFeeds.BeforeLabelEdit += new NodeLabelEditEventHandler(treeViewFeeds_BeforeLabelEdit);
			this.treeViewFeeds.AfterLabelEdit += new NodeLabelEditEventHandler(treeViewFeeds_AfterLabelEdit);
			this.Controls.Add(this.treeViewFeeds);
			this.Name = "ViewFeeds";
		}

		#region Public Methods

		public void OnLocalize()
		{
			this.RefreshStyle();
		}

		public void RefreshStructure()
		{
			object oSelected = (treeViewFeeds.SelectedNode != null ? treeViewFeeds.SelectedNode.Tag : null);

			treeViewFeeds.BeginUpdate();
			treeViewFeeds.Nodes.Clear();
			treeViewFeeds.Nodes.Add(CreateNode(m_oFolderRoot));
			treeViewFeeds.Nodes[0].Expand();
			treeViewFeeds.EndUpdate();

			m_bRefreshing = true;
			treeViewFeeds.SelectedNode = FindNode(treeViewFeeds.Nodes, oSelected);
			m_bRefreshing = false;
		}

		public void RefreshStyle()
		{
			treeViewFeeds.BeginUpdate();
			RefreshStyle(treeViewFeeds.Nodes);
			treeViewFeeds.EndUpdate();
		}

		public void AddNewFeed()
		{
			FormEditFeed oForm = new FormEditFeed();
			oForm.FeedEdit = false;
			if (oForm.ShowDialog(this) != DialogResult.OK)
				return;

			Feed oFeed = new Feed();
			StoreFeed(oForm, oFeed);
			oFeed.LoadContent();
			GetSelectedFolder().Feeds.Add(oFeed);

			this.RefreshStructure();
			treeViewFeeds.SelectedNode = FindNode(treeViewFeeds.Nodes, oFeed);
			this.OnRequestUpdateStructure();
		}

		public void AddNewFolder()
		{
			Folder oFolder = new Folder();
			oFolder.Title = Localizer.Main.Get("Forms-Reader-Views-Feeds-NewFolder", "New Folder");
			GetSelectedFolder().Folders.Add(oFolder);

			this.RefreshStructure();
			TreeNode oNode = FindNode(treeViewFeeds.Nodes, oFolder);
			treeViewFeeds.SelectedNode = oNode;
			oNode.BeginEdit();
			this.OnRequestUpdateStructure();
		}

		public void DeleteFolderOrFeed()
		{
			TreeNode oNode = treeViewFeeds.SelectedNode;
			if (oNode == null || oNode.Parent == null)
				return;

			string strMessage = (oNode.Tag is Feed
				? Localizer.Main.Get("Forms-Reader-Views-Feeds-DeleteFeed", "Are you sure you want to delete the selected feed?")
				: Localizer.Main.Get("Forms-Reader-Views-Feeds-DeleteFolder", "Are you sure you want to delete the selected folder and all its feeds?"));
			string strTitle = Localizer.Main.Get("Messages-Titles-Confirm", "Confirmation");
			if (MessageBox.Show(strMessage, strTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
				return;

			Folder oParent = oNode.Parent.Tag as Folder;
			if (oNode.Tag is Feed)
				oParent.Feeds.Remove(oNode.Tag as Feed);
			else
				oParent.Folders.Remove(oNode.Tag as Folder);

			treeViewFeeds.SelectedNode = oNode.Parent;
			this.RefreshStructure();
			this.OnRequestUpdateStructure();
		}

		public void ViewProperties()
		{
			TreeNode oNode = treeViewFeeds.SelectedNode;
			if (oNode == null)
				return;

			Feed oFeed = oNode.Tag as Feed;
			if (oFeed == null)
			{
				if (oNode.Parent != null)
					oNode.BeginEdit();
				return;
			}

			FormEditFeed oForm = new FormEditFeed();
			oForm.FeedEdit = true;
			oForm.FeedTitle = oFeed.Title;
			oForm.FeedUrl = oFeed.Url;
			oForm.FeedUpdateType = oFeed.Update.Type;
			oForm.FeedHistory = oFeed.KeepMessages;
			if (oForm.ShowDialog(this) != DialogResult.OK)
				return;

			bool bNewUrl = (oFeed.Url != oForm.FeedUrl);
			StoreFeed(oForm, oFeed);

			this.RefreshStyle();
			this.OnRequestUpdateStructure();
			if (bNewUrl && this.RequestUpdateFeed != null)
				this.RequestUpdateFeed(oFeed);
		}

		#endregion

		#region Tree Events

		private void treeViewFeeds_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (e.Node == null || m_bRefreshing)
				return;

			if (this.SelectedItemChanged != null)
				this.SelectedItemChanged(e.Node.Tag, null);

			if (e.Node.Tag is Feed && this.RequestUpdateFeed != null)
				this.RequestUpdateFeed(e.Node.Tag as Feed);
		}

		private void treeViewFeeds_AfterExpand(object sender, TreeViewEventArgs e)
		{
			if (e.Node != null && e.Node.Tag is Folder)
				((Folder)e.Node.Tag).Expanded = e.Node.IsExpanded;
		}

		private void treeViewFeeds_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			e.CancelEdit = !(e.Node.Tag is Folder) || e.Node.Parent == null;
			if (!e.CancelEdit)
				e.Node.Text = ((Folder)e.Node.Tag).Title;
		}

		private void treeViewFeeds_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			if (e.Label == null || e.Label.Trim().Length < 1)
			{
				e.CancelEdit = true;
				this.RefreshStyle();
				return;
			}

			((Folder)e.Node.Tag).Title = e.Label;
			this.OnRequestUpdateStructure();
		}

		#endregion

		#region Private Methods

		private void OnRequestUpdateStructure()
		{
			if (this.RequestUpdateStructure != null)
				this.RequestUpdateStructure(true, null);
		}

		private static void StoreFeed(FormEditFeed oForm, Feed oFeed)
		{
			oFeed.Title = oForm.FeedTitle;
			oFeed.Url = oForm.FeedUrl;
			oFeed.Update.Type = oForm.FeedUpdateType;
			oFeed.KeepMessages = oForm.FeedHistory;
		}

		private Folder GetSelectedFolder()
		{
			TreeNode oNode = treeViewFeeds.SelectedNode;
			if (oNode == null)
				return m_oFolderRoot;
			if (oNode.Tag is Feed)
				oNode = oNode.Parent;
			return oNode.Tag as Folder;
		}

		private TreeNode CreateNode(Folder oFolder)
		{
			TreeNode oNode = new TreeNode();
			oNode.Tag = oFolder;

			for (int i = 0; i < oFolder.Folders.Count; i++)
				oNode.Nodes.Add(CreateNode(oFolder.Folders[i]));

			for (int i = 0; i < oFolder.Feeds.Count; i++)
			{
				TreeNode oFeedNode = new TreeNode();
				oFeedNode.Tag = oFolder.Feeds[i];
				SetNodeStyle(oFeedNode);
				oNode.Nodes.Add(oFeedNode);
			}

			SetNodeStyle(oNode);
			if (oFolder.Expanded)
				oNode.Expand();

			return oNode;
		}

		private void RefreshStyle(TreeNodeCollection oNodes)
		{
			foreach (TreeNode oNode in oNodes)
			{
				SetNodeStyle(oNode);
				RefreshStyle(oNode.Nodes);
			}
		}

		private void SetNodeStyle(TreeNode oNode)
		{
			Feed oFeed = oNode.Tag as Feed;
			Folder oFolder = oNode.Tag as Folder;

			string strTitle = (oFeed != null ? oFeed.Title : oFolder.Title);
			int nUnread = (oFeed != null ? oFeed.UnreadCount : oFolder.UnreadCount);

			oNode.Text = (nUnread > 0 ? strTitle + " (" + nUnread + ")" : strTitle);
			oNode.NodeFont = (nUnread > 0 ? new Font(treeViewFeeds.Font, FontStyle.Bold) : treeViewFeeds.Font);
		}

		private static TreeNode FindNode(TreeNodeCollection oNodes, object oTag)
		{
			foreach (TreeNode oNode in oNodes)
			{
				if (oNode.Tag == oTag)
					return oNode;

				TreeNode oFound = FindNode(oNode.Nodes, oTag);
				if (oFound != null)
					return oFound;
			}
			return null;
		}

		#endregion
	}
}
