using System.Drawing;
using System.Windows.Forms;

namespace MELSALIO.RSS.Forms
{
    partial class ViewFeed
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewFeed));
            this.contextMenuFeedItem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuFeedItemViewArticle = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFeedItemSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuFeedItemMarkAsRead = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFeedItemMarkAsUnread = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFeedItemSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuFeedItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFeedItemSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuFeedItemSend = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFeedItemSendMail = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFeedItemSendSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuFeedItemSendFacebook = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFeedItemSendTwitter = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFeedItemSendStumbleupon = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStripSettings = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonMarkAsUnread = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMarkAsRead = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonViewArticle = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSend = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripButtonSendMail = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonSendSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSendFacebook = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonSendTwitter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonSendStumbleupon = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabelFilter = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBoxSearch = new System.Windows.Forms.ToolStripTextBox();
            this.labelBorderMain = new System.Windows.Forms.Label();
            this.timerFilter = new System.Windows.Forms.Timer(this.components);
            this.timerSelection = new System.Windows.Forms.Timer(this.components);
            this.splitContainer1 = new MELSALIO.RSS.Controls.SplitContainer();
            this.labelStatusAnimate = new System.Windows.Forms.Label();
            this.listViewItems = new MELSALIO.RSS.Controls.ListView();
            this.columnTitle = new System.Windows.Forms.ColumnHeader();
            this.columnDate = new System.Windows.Forms.ColumnHeader();
            this.columnAuthor = new System.Windows.Forms.ColumnHeader();
            this.labelBorder1 = new System.Windows.Forms.Label();
            this.viewFeedItem1 = new MELSALIO.RSS.Forms.ViewFeedItem();
            this.contextMenuFeedItem.SuspendLayout();
            this.toolStripSettings.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuFeedItem
            // 
            this.contextMenuFeedItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuFeedItemViewArticle,
            this.contextMenuFeedItemSeparator1,
            this.contextMenuFeedItemMarkAsRead,
            this.contextMenuFeedItemMarkAsUnread,
            this.contextMenuFeedItemSeparator2,
            this.contextMenuFeedItemDelete,
            this.contextMenuFeedItemSeparator3,
            this.contextMenuFeedItemSend});
            this.contextMenuFeedItem.Name = "contextMenuRoot";
            this.contextMenuFeedItem.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuFeedItem.Size = new System.Drawing.Size(150, 132);
            this.contextMenuFeedItem.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuFeedItem_Opening);
            // 
            // contextMenuFeedItemViewArticle
            // 
            this.contextMenuFeedItemViewArticle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.contextMenuFeedItemViewArticle.Name = "contextMenuFeedItemViewArticle";
            this.contextMenuFeedItemViewArticle.Size = new System.Drawing.Size(152, 22);
            this.contextMenuFeedItemViewArticle.Text = "View Article";
            this.contextMenuFeedItemViewArticle.Click += new System.EventHandler(this.contextMenuFeedItemOpenOriginalArticle_Click);
            // 
            // contextMenuFeedItemSeparator1
            // 
            this.contextMenuFeedItemSeparator1.Name = "contextMenuFeedItemSeparator1";
            this.contextMenuFeedItemSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // contextMenuFeedItemMarkAsRead
            // 
            this.contextMenuFeedItemMarkAsRead.Name = "contextMenuFeedItemMarkAsRead";
            this.contextMenuFeedItemMarkAsRead.Size = new System.Drawing.Size(152, 22);
            this.contextMenuFeedItemMarkAsRead.Text = "Mark as Read";
            this.contextMenuFeedItemMarkAsRead.Click += new System.EventHandler(this.contextMenuFeedItemMarkAsRead_Click);
            // 
            // contextMenuFeedItemMarkAsUnread
            // 
            this.contextMenuFeedItemMarkAsUnread.Name = "contextMenuFeedItemMarkAsUnread";
            this.contextMenuFeedItemMarkAsUnread.Size = new System.Drawing.Size(152, 22);
            this.contextMenuFeedItemMarkAsUnread.Text = "Mark as Unread";
            this.contextMenuFeedItemMarkAsUnread.Click += new System.EventHandler(this.contextMenuFeedItemMarkAsUnread_Click);
            // 
            // contextMenuFeedItemSeparator2
            // 
            this.contextMenuFeedItemSeparator2.Name = "contextMenuFeedItemSeparator2";
            this.contextMenuFeedItemSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // contextMenuFeedItemDelete
            // 
            this.contextMenuFeedItemDelete.Name = "contextMenuFeedItemDelete";
            this.contextMenuFeedItemDelete.Size = new System.Drawing.Size(152, 22);
            this.contextMenuFeedItemDelete.Text = "Delete";
            this.contextMenuFeedItemDelete.Click += new System.EventHandler(this.contextMenuFeedItemDelete_Click);
            // 
            // contextMenuFeedItemSeparator3
            // 
            this.contextMenuFeedItemSeparator3.Name = "contextMenuFeedItemSeparator3";
            this.contextMenuFeedItemSeparator3.Size = new System.Drawing.Size(149, 6);
            // 
            // contextMenuFeedItemSend
            // 
            this.contextMenuFeedItemSend.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuFeedItemSendMail,
            this.contextMenuFeedItemSendSep1,
            this.contextMenuFeedItemSendFacebook,
            this.contextMenuFeedItemSendTwitter,
            this.contextMenuFeedItemSendStumbleupon});
            this.contextMenuFeedItemSend.Name = "contextMenuFeedItemSend";
            this.contextMenuFeedItemSend.Size = new System.Drawing.Size(152, 22);
            this.contextMenuFeedItemSend.Text = "Send Article";
            // 
            // contextMenuFeedItemSendMail
            // 
            this.contextMenuFeedItemSendMail.Name = "contextMenuFeedItemSendMail";
            this.contextMenuFeedItemSendMail.Size = new System.Drawing.Size(163, 22);
            this.contextMenuFeedItemSendMail.Text = "As Mail...";
            this.contextMenuFeedItemSendMail.Click += new System.EventHandler(this.contextMenuFeedItemSendMail_Click);
            // 
            // contextMenuFeedItemSendSep1
            // 
            this.contextMenuFeedItemSendSep1.Name = "contextMenuFeedItemSendSep1";
            this.contextMenuFeedItemSendSep1.Size = new System.Drawing.Size(160, 6);
            // 
            // contextMenuFeedItemSendFacebook
            // 
            this.contextMenuFeedItemSendFacebook.Name = "contextMenuFeedItemSendFacebook";
            this.contextMenuFeedItemSendFacebook.Size = new System.Drawing.Size(163, 22);
            this.contextMenuFeedItemSendFacebook.Text = "To Facebook...";
            this.contextMenuFeedItemSendFacebook.Click += new System.EventHandler(this.contextMenuFeedItemSendFacebook_Click);
            // 
            // contextMenuFeedItemSendTwitter
            // 
            this.contextMenuFeedItemSendTwitter.Name = "contextMenuFeedItemSendTwitter";
            this.contextMenuFeedItemSendTwitter.Size = new System.Drawing.Size(163, 22);
            this.contextMenuFeedItemSendTwitter.Text = "To Twitter...";
            this.contextMenuFeedItemSendTwitter.Click += new System.EventHandler(this.contextMenuFeedItemSendTwitter_Click);
            // 
            // contextMenuFeedItemSendStumbleupon
            // 
            this.contextMenuFeedItemSendStumbleupon.Name = "contextMenuFeedItemSendStumbleupon";
            this.contextMenuFeedItemSendStumbleupon.Size = new System.Drawing.Size(163, 22);
            this.contextMenuFeedItemSendStumbleupon.Text = "To Stumbleupon...";
            this.contextMenuFeedItemSendStumbleupon.Click += new System.EventHandler(this.contextMenuFeedItemSendStumbleupon_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList1.Images.SetKeyName(0, "Note.PNG");
            // 
            // toolStripSettings
            // 
            this.toolStripSettings.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.toolStripSettings.AutoSize = false;
            this.toolStripSettings.CanOverflow = false;
            this.toolStripSettings.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripSettings.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripSettings.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonMarkAsUnread,
            this.toolStripButtonMarkAsRead,
            this.toolStripSeparator1,
            this.toolStripButtonViewArticle,
            this.toolStripSeparator3,
            this.toolStripButtonSend,
            this.toolStripSeparator2,
            this.toolStripLabelFilter,
            this.toolStripTextBoxSearch});
            this.toolStripSettings.Location = new System.Drawing.Point(1, -1);
            this.toolStripSettings.Name = "toolStripSettings";
            this.toolStripSettings.Padding = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.toolStripSettings.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripSettings.Size = new System.Drawing.Size(673, 28);
            this.toolStripSettings.TabIndex = 4;
            // 
            // toolStripButtonMarkAsUnread
            // 
            this.toolStripButtonMarkAsUnread.Image = global::MELSALIO.RSS.Properties.Resources_Reader.MarkAsUnread2;
            this.toolStripButtonMarkAsUnread.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMarkAsUnread.Name = "toolStripButtonMarkAsUnread";
            this.toolStripButtonMarkAsUnread.Size = new System.Drawing.Size(23, 24);
            this.toolStripButtonMarkAsUnread.ToolTipText = "Mark selected messages as Unread";
            this.toolStripButtonMarkAsUnread.Click += new System.EventHandler(this.toolStripButtonMarkAsUnread_Click);
            // 
            // toolStripButtonMarkAsRead
            // 
            this.toolStripButtonMarkAsRead.Image = global::MELSALIO.RSS.Properties.Resources_Reader.MarkAsRead2;
            this.toolStripButtonMarkAsRead.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMarkAsRead.Name = "toolStripButtonMarkAsRead";
            this.toolStripButtonMarkAsRead.Size = new System.Drawing.Size(23, 24);
            this.toolStripButtonMarkAsRead.ToolTipText = "Mark selected messages as Read";
            this.toolStripButtonMarkAsRead.Click += new System.EventHandler(this.toolStripButtonMarkAsRead_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // toolStripButtonViewArticle
            // 
            this.toolStripButtonViewArticle.Image = global::MELSALIO.RSS.Properties.Resources_Reader.ViewArticle;
            this.toolStripButtonViewArticle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonViewArticle.Name = "toolStripButtonViewArticle";
            this.toolStripButtonViewArticle.Size = new System.Drawing.Size(82, 24);
            this.toolStripButtonViewArticle.Text = "View Article";
            this.toolStripButtonViewArticle.ToolTipText = "View original article";
            this.toolStripButtonViewArticle.Click += new System.EventHandler(this.toolStripButtonViewArticle_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 27);
            // 
            // toolStripButtonSend
            // 
            this.toolStripButtonSend.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSendMail,
            this.toolStripButtonSendSep1,
            this.toolStripButtonSendFacebook,
            this.toolStripButtonSendTwitter,
            this.toolStripButtonSendStumbleupon});
            this.toolStripButtonSend.Image = global::MELSALIO.RSS.Properties.Resources_Reader.SendArticle;
            this.toolStripButtonSend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSend.Name = "toolStripButtonSend";
            this.toolStripButtonSend.Size = new System.Drawing.Size(60, 24);
            this.toolStripButtonSend.Text = "Send";
            this.toolStripButtonSend.ToolTipText = "Send message and article link";
            // 
            // toolStripButtonSendMail
            // 
            this.toolStripButtonSendMail.Name = "toolStripButtonSendMail";
            this.toolStripButtonSendMail.Size = new System.Drawing.Size(163, 22);
            this.toolStripButtonSendMail.Text = "As Mail...";
            this.toolStripButtonSendMail.Click += new System.EventHandler(this.contextMenuFeedItemSendMail_Click);
            // 
            // toolStripButtonSendSep1
            // 
            this.toolStripButtonSendSep1.Name = "toolStripButtonSendSep1";
            this.toolStripButtonSendSep1.Size = new System.Drawing.Size(160, 6);
            // 
            // toolStripButtonSendFacebook
            // 
            this.toolStripButtonSendFacebook.Name = "toolStripButtonSendFacebook";
            this.toolStripButtonSendFacebook.Size = new System.Drawing.Size(163, 22);
            this.toolStripButtonSendFacebook.Text = "To Facebook...";
            this.toolStripButtonSendFacebook.Click += new System.EventHandler(this.contextMenuFeedItemSendFacebook_Click);
            // 
            // toolStripButtonSendTwitter
            // 
            this.toolStripButtonSendTwitter.Name = "toolStripButtonSendTwitter";
            this.toolStripButtonSendTwitter.Size = new System.Drawing.Size(163, 22);
            this.toolStripButtonSendTwitter.Text = "To Twitter...";
            this.toolStripButtonSendTwitter.Click += new System.EventHandler(this.contextMenuFeedItemSendTwitter_Click);
            // 
            // toolStripButtonSendStumbleupon
            // 
            this.toolStripButtonSendStumbleupon.Name = "toolStripButtonSendStumbleupon";
            this.toolStripButtonSendStumbleupon.Size = new System.Drawing.Size(163, 22);
            this.toolStripButtonSendStumbleupon.Text = "To Stumbleupon...";
            this.toolStripButtonSendStumbleupon.Click += new System.EventHandler(this.contextMenuFeedItemSendStumbleupon_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 27);
            // 
            // toolStripLabelFilter
            // 
            this.toolStripLabelFilter.Name = "toolStripLabelFilter";
            this.toolStripLabelFilter.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolStripLabelFilter.Size = new System.Drawing.Size(31, 24);
            this.toolStripLabelFilter.Text = "Filter";
            // 
            // toolStripTextBoxSearch
            // 
            this.toolStripTextBoxSearch.AutoSize = false;
            this.toolStripTextBoxSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.toolStripTextBoxSearch.Name = "toolStripTextBoxSearch";
            this.toolStripTextBoxSearch.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolStripTextBoxSearch.Size = new System.Drawing.Size(150, 26);
            this.toolStripTextBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBoxSearch_KeyDown);
            this.toolStripTextBoxSearch.TextChanged += new System.EventHandler(this.toolStripTextBoxSearch_TextChanged);
            // 
            // labelBorderMain
            // 
            this.labelBorderMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelBorderMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBorderMain.Location = new System.Drawing.Point(0, 0);
            this.labelBorderMain.Name = "labelBorderMain";
            this.labelBorderMain.Size = new System.Drawing.Size(674, 572);
            this.labelBorderMain.TabIndex = 5;
            // 
            // timerFilter
            // 
            this.timerFilter.Interval = 500;
            this.timerFilter.Tick += new System.EventHandler(this.timerFilter_Tick);
            // 
            // timerSelection
            // 
            this.timerSelection.Tick += new System.EventHandler(this.timerSelection_Tick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.TabStop = false;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.labelStatusAnimate);
            this.splitContainer1.Panel1.Controls.Add(this.listViewItems);
            this.splitContainer1.Panel1.Controls.Add(this.labelBorder1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.viewFeedItem1);
            this.splitContainer1.Size = new System.Drawing.Size(675, 548);
            this.splitContainer1.SplitterDistance = 271;
            this.splitContainer1.TabIndex = 3;
            // 
            // labelStatusAnimate
            // 
            this.labelStatusAnimate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelStatusAnimate.BackColor = System.Drawing.SystemColors.Window;
            this.labelStatusAnimate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelStatusAnimate.Location = new System.Drawing.Point(3, 23);
            this.labelStatusAnimate.Name = "labelStatusAnimate";
            this.labelStatusAnimate.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.labelStatusAnimate.Size = new System.Drawing.Size(668, 247);
            this.labelStatusAnimate.TabIndex = 4;
            this.labelStatusAnimate.Text = "Filter: BMW\r\nNo messages found";
            this.labelStatusAnimate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelStatusAnimate.Visible = false;
            // 
            // listViewItems
            // 
            this.listViewItems.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.listViewItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnTitle,
            this.columnDate,
            this.columnAuthor});
            this.listViewItems.ContextMenuStrip = this.contextMenuFeedItem;
            this.listViewItems.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.listViewItems.FullRowSelect = true;
            this.listViewItems.HideSelection = false;
            this.listViewItems.Location = new System.Drawing.Point(1, 2);
            this.listViewItems.Name = "listViewItems";
            this.listViewItems.Size = new System.Drawing.Size(673, 268);
            this.listViewItems.SmallImageList = this.imageList1;
            this.listViewItems.TabIndex = 2;
            this.listViewItems.UseCompatibleStateImageBehavior = false;
            this.listViewItems.View = System.Windows.Forms.View.Details;
            this.listViewItems.SelectedIndexChanged += new System.EventHandler(this.listViewItems_SelectedIndexChanged);
            this.listViewItems.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.listViewItems_PreviewKeyDown);
            // 
            // columnTitle
            // 
            this.columnTitle.Text = "Title";
            this.columnTitle.Width = 300;
            // 
            // columnDate
            // 
            this.columnDate.Text = "Date";
            this.columnDate.Width = 200;
            // 
            // columnAuthor
            // 
            this.columnAuthor.Text = "Author";
            this.columnAuthor.Width = 160;
            // 
            // labelBorder1
            // 
            this.labelBorder1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelBorder1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBorder1.Location = new System.Drawing.Point(0, 0);
            this.labelBorder1.Name = "labelBorder1";
            this.labelBorder1.Size = new System.Drawing.Size(675, 271);
            this.labelBorder1.TabIndex = 3;
            // 
            // viewFeedItem1
            // 
            this.viewFeedItem1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewFeedItem1.Location = new System.Drawing.Point(0, 0);
            this.viewFeedItem1.Name = "viewFeedItem1";
            this.viewFeedItem1.Size = new System.Drawing.Size(675, 273);
            this.viewFeedItem1.TabIndex = 0;
            // 
            // ViewFeed
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStripSettings);
            this.Controls.Add(this.labelBorderMain);
            this.Name = "ViewFeed";
            this.Size = new System.Drawing.Size(674, 572);
            this.contextMenuFeedItem.ResumeLayout(false);
            this.toolStripSettings.ResumeLayout(false);
            this.toolStripSettings.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private MELSALIO.RSS.Controls.ListView listViewItems;
        private MELSALIO.RSS.Controls.SplitContainer splitContainer1;
        private ColumnHeader columnTitle;
        private ColumnHeader columnDate;
        private ColumnHeader columnAuthor;
        private ContextMenuStrip contextMenuFeedItem;
        private ViewFeedItem viewFeedItem1;
        private ToolStripSeparator contextMenuFeedItemSeparator1;
        private ToolStripMenuItem contextMenuFeedItemMarkAsRead;
        private ToolStripMenuItem contextMenuFeedItemMarkAsUnread;
        private ToolStripSeparator contextMenuFeedItemSeparator2;
        private ToolStripMenuItem contextMenuFeedItemDelete;
        private ToolStripMenuItem contextMenuFeedItemViewArticle;
        private ImageList imageList1;
        private ToolStrip toolStripSettings;
        private ToolStripTextBox toolStripTextBoxSearch;
        private ToolStripLabel toolStripLabelFilter;
        private Label labelBorder1;
        private Label labelBorderMain;
        private System.Windows.Forms.Timer timerFilter;
        private ToolStripButton toolStripButtonMarkAsRead;
        private ToolStripButton toolStripButtonMarkAsUnread;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButtonViewArticle;
        private ToolStripSeparator toolStripSeparator2;
        private Label labelStatusAnimate;
        private System.Windows.Forms.Timer timerSelection;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem contextMenuFeedItemSend;
        private ToolStripDropDownButton toolStripButtonSend;
        private ToolStripMenuItem toolStripButtonSendMail;
        private ToolStripSeparator contextMenuFeedItemSeparator3;
        private ToolStripMenuItem contextMenuFeedItemSendMail;
        private ToolStripSeparator toolStripButtonSendSep1;
        private ToolStripMenuItem toolStripButtonSendFacebook;
        private ToolStripMenuItem toolStripButtonSendTwitter;
        private ToolStripMenuItem toolStripButtonSendStumbleupon;
        private ToolStripSeparator contextMenuFeedItemSendSep1;
        private ToolStripMenuItem contextMenuFeedItemSendFacebook;
        private ToolStripMenuItem contextMenuFeedItemSendTwitter;
        private ToolStripMenuItem contextMenuFeedItemSendStumbleupon;
    }
}
