namespace MELSALIO.RSS.Forms
{
	partial class ViewStructure
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewStructure));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.contextMenuChannel = new MELSALIO.RSS.Controls.Strips.ContextMenuStripCustom(this.components);
			this.contextChannelCreate = new System.Windows.Forms.ToolStripMenuItem();
			this.contextChannelDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.contextChannelSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.contextChannelAddTopic = new System.Windows.Forms.ToolStripMenuItem();
			this.splitRSS = new MELSALIO.RSS.Controls.SplitContainer();
			this.treeViewStructure = new System.Windows.Forms.TreeView();
			this.labelBorder1 = new System.Windows.Forms.Label();
			this.viewInfo = new ViewInfo();
			this.contextMenuTopic = new MELSALIO.RSS.Controls.Strips.ContextMenuStripCustom(this.components);
			this.contextTopicCreate = new System.Windows.Forms.ToolStripMenuItem();
			this.contextTopicDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.contextTopicSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.contextTopicMoveUp = new System.Windows.Forms.ToolStripMenuItem();
			this.contextTopicMoveDown = new System.Windows.Forms.ToolStripMenuItem();
			this.contextTopicDuplicate = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuChannel.SuspendLayout();
			this.splitRSS.Panel1.SuspendLayout();
			this.splitRSS.Panel2.SuspendLayout();
			this.splitRSS.SuspendLayout();
			this.contextMenuTopic.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
			this.imageList1.Images.SetKeyName(0, "RSS.png");
			this.imageList1.Images.SetKeyName(1, "Note.PNG");
			// 
			// contextMenuChannel
			// 
			this.contextMenuChannel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.contextChannelCreate,
			this.contextChannelDelete,
			this.contextChannelSeparator1,
			this.contextChannelAddTopic});
			this.contextMenuChannel.Name = "contextMenuChannel";
			this.contextMenuChannel.Size = new System.Drawing.Size(257, 76);
			// 
			// contextChannelCreate
			// 
			this.contextChannelCreate.Name = "contextChannelCreate";
			this.contextChannelCreate.Size = new System.Drawing.Size(256, 22);
			this.contextChannelCreate.Text = "Create new channel";
			// 
			// contextChannelDelete
			// 
			this.contextChannelDelete.Name = "contextChannelDelete";
			this.contextChannelDelete.Size = new System.Drawing.Size(256, 22);
			this.contextChannelDelete.Text = "Delete current channel";
			// 
			// contextChannelSeparator1
			// 
			this.contextChannelSeparator1.Name = "contextChannelSeparator1";
			this.contextChannelSeparator1.Size = new System.Drawing.Size(253, 6);
			// 
			// contextChannelAddTopic
			// 
			this.contextChannelAddTopic.Name = "contextChannelAddTopic";
			this.contextChannelAddTopic.Size = new System.Drawing.Size(256, 22);
			this.contextChannelAddTopic.Text = "Create new topic in current channel";
			// 
			// splitRSS
			// 
			this.splitRSS.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitRSS.Location = new System.Drawing.Point(0, 0);
			this.splitRSS.Name = "splitRSS";
			this.splitRSS.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitRSS.Panel1
			// 
			this.splitRSS.Panel1.Controls.Add(this.treeViewStructure);
			this.splitRSS.Panel1.Controls.Add(this.labelBorder1);
			// 
			// splitRSS.Panel2
			// 
			this.splitRSS.Panel2.Controls.Add(this.viewInfo);
			this.splitRSS.Size = new System.Drawing.Size(567, 324);
			this.splitRSS.SplitterDistance = 80;
			this.splitRSS.TabIndex = 0;
			this.splitRSS.TabStop = false;
			// 
			// treeViewStructure
			// 
			this.treeViewStructure.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.treeViewStructure.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeViewStructure.FullRowSelect = true;
			this.treeViewStructure.HideSelection = false;
			this.treeViewStructure.ImageIndex = 0;
			this.treeViewStructure.ImageList = this.imageList1;
			this.treeViewStructure.Location = new System.Drawing.Point(1, 1);
			this.treeViewStructure.Name = "treeViewStructure";
			this.treeViewStructure.SelectedImageIndex = 0;
			this.treeViewStructure.Size = new System.Drawing.Size(565, 78);
			this.treeViewStructure.TabIndex = 3;
			// 
			// labelBorder1
			// 
			this.labelBorder1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelBorder1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelBorder1.Location = new System.Drawing.Point(0, 0);
			this.labelBorder1.Name = "labelBorder1";
			this.labelBorder1.Size = new System.Drawing.Size(567, 80);
			this.labelBorder1.TabIndex = 4;
			// 
			// viewInfo
			// 
			this.viewInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.viewInfo.Location = new System.Drawing.Point(0, 0);
			this.viewInfo.Name = "viewInfo";
			this.viewInfo.Size = new System.Drawing.Size(567, 240);
			this.viewInfo.TabIndex = 1;
			this.viewInfo.Value = null;
			this.viewInfo.Visible = false;
			// 
			// contextMenuTopic
			// 
			this.contextMenuTopic.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.contextTopicCreate,
			this.contextTopicDuplicate,
			this.contextTopicDelete,
			this.contextTopicSeparator1,
			this.contextTopicMoveUp,
			this.contextTopicMoveDown});
			this.contextMenuTopic.Name = "contextMenuTopic";
			this.contextMenuTopic.Size = new System.Drawing.Size(257, 142);
			// 
			// contextTopicCreate
			// 
			this.contextTopicCreate.Name = "contextTopicCreate";
			this.contextTopicCreate.Size = new System.Drawing.Size(256, 22);
			this.contextTopicCreate.Text = "Create new topic in current channel";
			// 
			// contextTopicDelete
			// 
			this.contextTopicDelete.Name = "contextTopicDelete";
			this.contextTopicDelete.Size = new System.Drawing.Size(256, 22);
			this.contextTopicDelete.Text = "Delete current topic";
			// 
			// contextTopicSeparator1
			// 
			this.contextTopicSeparator1.Name = "contextTopicSeparator1";
			this.contextTopicSeparator1.Size = new System.Drawing.Size(253, 6);
			// 
			// contextTopicMoveUp
			// 
			this.contextTopicMoveUp.Name = "contextTopicMoveUp";
			this.contextTopicMoveUp.Size = new System.Drawing.Size(256, 22);
			this.contextTopicMoveUp.Text = "Move current topic up";
			// 
			// contextTopicMoveDown
			// 
			this.contextTopicMoveDown.Name = "contextTopicMoveDown";
			this.contextTopicMoveDown.Size = new System.Drawing.Size(256, 22);
			this.contextTopicMoveDown.Text = "Move current topic down";
			// 
			// contextTopicDuplicate
			// 
			this.contextTopicDuplicate.Name = "contextTopicDuplicate";
			this.contextTopicDuplicate.Size = new System.Drawing.Size(256, 22);
			this.contextTopicDuplicate.Text = "Create copy of current topic";
			// 
			// ViewStructure
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitRSS);
			this.Name = "ViewStructure";
			this.Size = new System.Drawing.Size(567, 324);
			this.contextMenuChannel.ResumeLayout(false);
			this.splitRSS.Panel1.ResumeLayout(false);
			this.splitRSS.Panel2.ResumeLayout(false);
			this.splitRSS.ResumeLayout(false);
			this.contextMenuTopic.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private MELSALIO.RSS.Controls.SplitContainer splitRSS;
		private System.Windows.Forms.TreeView treeViewStructure;
		private ViewInfo viewInfo;
		private System.Windows.Forms.ImageList imageList1;
		private MELSALIO.RSS.Controls.Strips.ContextMenuStripCustom contextMenuChannel;
		private System.Windows.Forms.ToolStripMenuItem contextChannelCreate;
		private System.Windows.Forms.ToolStripMenuItem contextChannelDelete;
		private MELSALIO.RSS.Controls.Strips.ContextMenuStripCustom contextMenuTopic;
		private System.Windows.Forms.ToolStripMenuItem contextTopicCreate;
		private System.Windows.Forms.ToolStripMenuItem contextTopicDelete;
		private System.Windows.Forms.ToolStripSeparator contextChannelSeparator1;
		private System.Windows.Forms.ToolStripMenuItem contextChannelAddTopic;
		private System.Windows.Forms.ToolStripSeparator contextTopicSeparator1;
		private System.Windows.Forms.ToolStripMenuItem contextTopicMoveUp;
		private System.Windows.Forms.ToolStripMenuItem contextTopicMoveDown;
		private System.Windows.Forms.Label labelBorder1;
		private System.Windows.Forms.ToolStripMenuItem contextTopicDuplicate;
	}
}
