/*
 * Main reader window that keeps a root folder of feeds and folders, shows it in a tree on the
 * left, and opens feed and article views as tabbed controls in the right-hand panel. Tree events
 * come in through ViewItem, UpdateFeed and UpdateStructure. UpdateStructure only sets flags, and
 * the 250 ms timer tick reads them to rebuild the tree and feed views, so several requests between
 * ticks lead to a single refresh. m_arrViews, panelViews.Controls and the toolStripViews items are
 * kept in step: each view's Tag holds its tab button and each button's Tag holds its view. The
 * constructor loads options, OnLoad imports defaults when the tree is empty and hands the root
 * folder to the update manager, and OnClosing stops the manager, saves options and prunes cache
 * files.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using MELSALIO.RSS.Classes;
using MELSALIO.RSS.Classes.Localization;
using MELSALIO.RSS.Classes.Reader;
using MELSALIO.RSS.Classes.Web;
using MELSALIO.RSS.Classes.Import;
using MELSALIO.RSS.Classes.IO;
using MELSALIO.RSS.Controls.Strips;
using MELSALIO.RSS.Controls.Tabs;
using MELSALIO.RSS.Forms.Handlers;
using MELSALIO.RSS.Properties;

namespace MELSALIO.RSS.Forms
{
    /// <summary>
    /// Registers itself with Localizer.Main so that OnLocalize can re-apply every caption,
    /// including those of open views, when the language changes.
    /// </summary>
    public class FormReadRSS : Form, ILocalizeWindow
    {
        #region Constants

        /// <summary>
        /// Limit passed to Common.ShortenString for an article's tab button text; the view's own
        /// Text gets the larger limit below, and toolButtonWindows_Click prefers whichever text is
        /// longer for its menu entry.
        /// </summary>
        private const int c_nTitleButtonLength = 45;
        /// <summary>
        /// Limit passed to Common.ShortenString for an article view's Text, used both at creation
        /// and when the article reports a new title.
        /// </summary>
        private const int c_nTitleViewLength = 100;

        #endregion

        #region InternalComponents

        /// <summary>
        /// Enabled in InitializeComponent with a 250 ms interval; its Tick handler is attached in
        /// the constructor and applies the refresh flags set by UpdateStructure.
        /// </summary>
        private System.Windows.Forms.Timer timerRefreshStructure;
        private System.ComponentModel.IContainer components;
        private StatusStripCustom statusStrip1;
        private ToolStripStatusLabel toolStatusLabel;
        private ContextMenuStripCustom contextMenuWindows;
        private MenuStripCustom menuMain;
        private ToolStripMenuItem menuFile;
        private ToolStripMenuItem menuFileNew;
        private ToolStripMenuItem menuFileNewFeed;
        private ToolStripMenuItem menuFileNewFolder;
        private ToolStripMenuItem menuFileDelete;
        private ToolStripMenuItem menuFileImport;
        private ToolStripMenuItem menuFileProperties;
        private ToolStripMenuItem menuFileExit;
        private ToolStripMenuItem menuTools;
        private ToolStripMenuItem menuToolsOptions;
        private ToolStripMenuItem menuHelp;
        private ToolStripMenuItem menuHelpAbout;
        /// <summary>
        /// Left panel holds the feed tree and its toolbar; the right panel holds the tab strip and
        /// the panel of views. Panel1 is the fixed panel, so resizing the form only widens the
        /// views side.
        /// </summary>
        private MELSALIO.RSS.Controls.SplitContainer splitContainer1;
        /// <summary>
        /// Tree of m_oFolderRoot; it raises the selection, update and structure events that the
        /// constructor wires to ViewItem, UpdateFeed and UpdateStructure.
        /// </summary>
        private ViewFeeds viewTreeFeeds1;
        private MELSALIO.RSS.Controls.Strips.ToolStripCustom toolStripMain;
        private ToolStripButton toolStripButtonAddFeed;
        private ToolStripButton toolStripButtonAddFolder;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButtonUpdateFeeds;
        /// <summary>
        /// Holds every open view docked to fill, so all views overlap and the one brought to front
        /// is the visible one.
        /// </summary>
        private Panel panelViews;
        /// <summary>
        /// Tab strip whose TabStripButtons each carry their view in Tag; it also holds the
        /// right-aligned Close and Windows buttons and, once a view exists, a trailing "New Window"
        /// tab.
        /// </summary>
        private MELSALIO.RSS.Controls.Tabs.TabStrip toolStripViews;
        private ToolStripButton toolButtonClose;
        private ToolStripButton toolButtonWindows;
        private ToolStripSeparator menuFileSeparator1;
        private ToolStripSeparator menuFileSeparator2;
        private ToolStripSeparator menuFileSeparator3;
        private ToolStripMenuItem menuFileImportFromOPML;
        private ToolStripMenuItem menuFileImportFromDefaults;

        /// <summary>
        /// Designer layout code. The empty Folder assigned to viewTreeFeeds1.FolderRoot here is
        /// replaced by m_oFolderRoot in the constructor, and no event handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            MELSALIO.RSS.Classes.Reader.Folder folder1 = new MELSALIO.RSS.Classes.Reader.Folder();
            this.timerRefreshStructure = new System.Windows.Forms.Timer( this.components );
            this.splitContainer1 = new MELSALIO.RSS.Controls.SplitContainer();
            this.viewTreeFeeds1 = new ViewFeeds( );
            this.toolStripMain = new MELSALIO.RSS.Controls.Strips.ToolStripCustom();
            this.toolStripButtonCollapseTree = new System.Windows.Forms.ToolStripButton( );
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator( );
            this.toolStripButtonAddFeed = new System.Windows.Forms.ToolStripButton( );
            this.toolStripButtonAddFolder = new System.Windows.Forms.ToolStripButton( );
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator( );
            this.toolStripButtonUpdateFeeds = new System.Windows.Forms.ToolStripButton( );
            this.panelViews = new System.Windows.Forms.Panel();
            this.toolStripViews = new MELSALIO.RSS.Controls.Tabs.TabStrip();
            this.toolButtonClose = new System.Windows.Forms.ToolStripButton();
            this.toolButtonWindows = new System.Windows.Forms.ToolStripButton();
            this.menuMain = new MELSALIO.RSS.Controls.Strips.MenuStripCustom( );
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileNewFeed = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileNewFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileImport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileImportFromOPML = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileImportFromDefaults = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolsOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new MELSALIO.RSS.Controls.Strips.StatusStripCustom();
            this.toolStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.contextMenuWindows = new MELSALIO.RSS.Controls.Strips.ContextMenuStripCustom( this.components );
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.toolStripViews.SuspendLayout();
            this.menuMain.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerRefreshStructure
            // 
            this.timerRefreshStructure.Enabled = true;
            this.timerRefreshStructure.Interval = 250;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add( this.viewTreeFeeds1 );
            this.splitContainer1.Panel1.Controls.Add( this.toolStripMain );
            this.splitContainer1.Panel1MinSize = 280;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add( this.panelViews );
            this.splitContainer1.Panel2.Controls.Add( this.toolStripViews );
            this.splitContainer1.Size = new System.Drawing.Size( 632, 330 );
            this.splitContainer1.SplitterDistance = 300;
            this.splitContainer1.TabIndex = 5;
            this.splitContainer1.TabStop = false;
            // 
            // viewTreeFeeds1
            // 
            this.viewTreeFeeds1.Dock = System.Windows.Forms.DockStyle.Fill;
            folder1.Expanded = false;
            folder1.Title = "";
            this.viewTreeFeeds1.FolderRoot = folder1;
            this.viewTreeFeeds1.Location = new System.Drawing.Point(0, 25);
            this.viewTreeFeeds1.Name = "viewTreeFeeds1";
            this.viewTreeFeeds1.Size = new System.Drawing.Size( 300, 305 );
            this.viewTreeFeeds1.TabIndex = 3;
            // 
            // toolStripMain
            // 
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonCollapseTree,
            this.toolStripSeparator1,
            this.toolStripButtonAddFeed,
            this.toolStripButtonAddFolder,
            this.toolStripSeparator2,
            this.toolStripButtonUpdateFeeds} );
            this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Padding =new System.Windows.Forms.Padding( 1, 0, 1, 0 );
            this.toolStripMain.Size = new System.Drawing.Size( 300, 25 );
            this.toolStripMain.TabIndex = 2;
            this.toolStripMain.Text = "Main";
            // 
            // toolStripButtonCollapseTree
            // 
            this.toolStripButtonCollapseTree.CheckOnClick = true;
            this.toolStripButtonCollapseTree.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCollapseTree.Image = global::MELSALIO.RSS.Properties.Resources_Reader.PanelHide;
            this.toolStripButtonCollapseTree.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCollapseTree.Name = "toolStripButtonCollapseTree";
            this.toolStripButtonCollapseTree.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonCollapseTree.Text = "Show/hide feeds tree";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonAddFeed
            // 
            this.toolStripButtonAddFeed.Image = global::MELSALIO.RSS.Properties.Resources_Reader.AddFeed;
            this.toolStripButtonAddFeed.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAddFeed.Name = "toolStripButtonAddFeed";
            this.toolStripButtonAddFeed.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonAddFeed.ToolTipText = "Add new RSS feed...";
            // 
            // toolStripButtonAddFolder
            // 
            this.toolStripButtonAddFolder.Image = global::MELSALIO.RSS.Properties.Resources_Reader.AddFolder;
            this.toolStripButtonAddFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAddFolder.Name = "toolStripButtonAddFolder";
            this.toolStripButtonAddFolder.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonAddFolder.ToolTipText = "Add new folder...";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonUpdateFeeds
            // 
            this.toolStripButtonUpdateFeeds.CheckOnClick = true;
            this.toolStripButtonUpdateFeeds.Image = global::MELSALIO.RSS.Properties.Resources_Reader.UpdateRefresh;
            this.toolStripButtonUpdateFeeds.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUpdateFeeds.Name = "toolStripButtonUpdateFeeds";
            this.toolStripButtonUpdateFeeds.Padding = new System.Windows.Forms.Padding( 2, 0, 2, 0 );
            this.toolStripButtonUpdateFeeds.Size = new System.Drawing.Size(149, 22);
            this.toolStripButtonUpdateFeeds.Text = "Automatic Update Feeds";
            this.toolStripButtonUpdateFeeds.ToolTipText = "Enable or disable automatic update of feeds";
            // 
            // panelViews
            // 
            this.panelViews.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelViews.Location = new System.Drawing.Point(0, 25);
            this.panelViews.Name = "panelViews";
            this.panelViews.Size = new System.Drawing.Size(328, 305);
            this.panelViews.TabIndex = 4;
            // 
            // toolStripViews
            // 
            this.toolStripViews.AllowItemReorder = true;
            this.toolStripViews.CanOverflow = false;
            this.toolStripViews.FlipButtons = false;
            this.toolStripViews.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripViews.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonClose,
            this.toolButtonWindows} );
            this.toolStripViews.Location = new System.Drawing.Point(0, 0);
            this.toolStripViews.Name = "toolStripViews";
            this.toolStripViews.RenderStyle = System.Windows.Forms.ToolStripRenderMode.Custom;
            this.toolStripViews.SelectedTab = null;
            this.toolStripViews.Size = new System.Drawing.Size(328, 25);
            this.toolStripViews.TabIndex = 3;
            this.toolStripViews.Text = "Views";
            this.toolStripViews.UseVisualStyles = false;
            // 
            // toolButtonClose
            // 
            this.toolButtonClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolButtonClose.AutoSize = false;
            this.toolButtonClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonClose.Image = global::MELSALIO.RSS.Properties.Resources_Reader.ClosePanelBlack;
            this.toolButtonClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolButtonClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonClose.Name = "toolButtonClose";
            this.toolButtonClose.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolButtonClose.Size = new System.Drawing.Size(16, 22);
            this.toolButtonClose.Text = "Close";
            this.toolButtonClose.ToolTipText = "Close active window";
            // 
            // toolButtonWindows
            // 
            this.toolButtonWindows.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolButtonWindows.AutoSize = false;
            this.toolButtonWindows.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonWindows.Image = global::MELSALIO.RSS.Properties.Resources_Reader.ShowPanelBlack;
            this.toolButtonWindows.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolButtonWindows.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonWindows.Name = "toolButtonWindows";
            this.toolButtonWindows.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolButtonWindows.Size = new System.Drawing.Size(15, 22);
            this.toolButtonWindows.Text = "Windows";
            this.toolButtonWindows.ToolTipText = "Select active windows";
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuTools,
            this.menuHelp} );
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Padding = new System.Windows.Forms.Padding( 1, 1, 1, 2 );
            this.menuMain.Size = new System.Drawing.Size(632, 24);
            this.menuMain.TabIndex = 4;
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuFileNew,
            this.menuFileDelete,
            this.menuFileSeparator1,
            this.menuFileImport,
            this.menuFileSeparator2,
            this.menuFileProperties,
            this.menuFileSeparator3,
            this.menuFileExit} );
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new System.Drawing.Size(35, 21);
            this.menuFile.Text = "File";
            // 
            // menuFileNew
            // 
            this.menuFileNew.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuFileNewFeed,
            this.menuFileNewFolder} );
            this.menuFileNew.Name = "menuFileNew";
            this.menuFileNew.Size = new System.Drawing.Size(135, 22);
            this.menuFileNew.Text = "New";
            // 
            // menuFileNewFeed
            // 
            this.menuFileNewFeed.Name = "menuFileNewFeed";
            this.menuFileNewFeed.Size = new System.Drawing.Size(116, 22);
            this.menuFileNewFeed.Text = "Feed...";
            // 
            // menuFileNewFolder
            // 
            this.menuFileNewFolder.Name = "menuFileNewFolder";
            this.menuFileNewFolder.Size = new System.Drawing.Size(116, 22);
            this.menuFileNewFolder.Text = "Folder...";
            // 
            // menuFileDelete
            // 
            this.menuFileDelete.Name = "menuFileDelete";
            this.menuFileDelete.Size = new System.Drawing.Size(135, 22);
            this.menuFileDelete.Text = "Delete";
            // 
            // menuFileSeparator1
            // 
            this.menuFileSeparator1.Name = "menuFileSeparator1";
            this.menuFileSeparator1.Size = new System.Drawing.Size(132, 6);
            // 
            // menuFileImport
            // 
            this.menuFileImport.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuFileImportFromOPML,
            this.menuFileImportFromDefaults} );
            this.menuFileImport.Name = "menuFileImport";
            this.menuFileImport.Size = new System.Drawing.Size(135, 22);
            this.menuFileImport.Text = "Import";
            // 
            // menuFileImportFromOPML
            // 
            this.menuFileImportFromOPML.Name = "menuFileImportFromOPML";
            this.menuFileImportFromOPML.Size = new System.Drawing.Size(157, 22);
            this.menuFileImportFromOPML.Text = "From OPML file...";
            // 
            // menuFileImportFromDefaults
            // 
            this.menuFileImportFromDefaults.Name = "menuFileImportFromDefaults";
            this.menuFileImportFromDefaults.Size = new System.Drawing.Size(157, 22);
            this.menuFileImportFromDefaults.Text = "From Defaults...";
            // 
            // menuFileSeparator2
            // 
            this.menuFileSeparator2.Name = "menuFileSeparator2";
            this.menuFileSeparator2.Size = new System.Drawing.Size(132, 6);
            // 
            // menuFileProperties
            // 
            this.menuFileProperties.Name = "menuFileProperties";
            this.menuFileProperties.Size = new System.Drawing.Size(135, 22);
            this.menuFileProperties.Text = "Properties...";
            // 
            // menuFileSeparator3
            // 
            this.menuFileSeparator3.Name = "menuFileSeparator3";
            this.menuFileSeparator3.Size = new System.Drawing.Size(132, 6);
            // 
            // menuFileExit
            // 
            this.menuFileExit.Name = "menuFileExit";
            this.menuFileExit.Size = new System.Drawing.Size(135, 22);
            this.menuFileExit.Text = "Exit";
            // 
            // menuTools
            // 
            this.menuTools.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuToolsOptions} );
            this.menuTools.Name = "menuTools";
            this.menuTools.Size = new System.Drawing.Size(44, 21);
            this.menuTools.Text = "Tools";
            // 
            // menuToolsOptions
            // 
            this.menuToolsOptions.Name = "menuToolsOptions";
            this.menuToolsOptions.Size = new System.Drawing.Size(123, 22);
            this.menuToolsOptions.Text = "Options...";
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuHelpAbout} );
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Size = new System.Drawing.Size(40, 21);
            this.menuHelp.Text = "Help";
            // 
            // menuHelpAbout
            // 
            this.menuHelpAbout.Name = "menuHelpAbout";
            this.menuHelpAbout.Size = new System.Drawing.Size(115, 22);
            this.menuHelpAbout.Text = "About...";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStatusLabel} );
            this.statusStrip1.Location = new System.Drawing.Point(0, 354);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(632, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStatusLabel
            // 
            this.toolStatusLabel.Name = "toolStatusLabel";
            this.toolStatusLabel.Size = new System.Drawing.Size(13, 17);
            this.toolStatusLabel.Text = "  ";
            // 
            // contextMenuWindows
            // 
            this.contextMenuWindows.Name = "contextMenuWindows";
            this.contextMenuWindows.Size = new System.Drawing.Size(61, 4);
            // 
            // FormReadRSS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 376);
            this.Controls.Add( this.splitContainer1 );
            this.Controls.Add( this.menuMain );
            this.Controls.Add( this.statusStrip1 );
            this.MinimumSize = new System.Drawing.Size( 500, 400 );
            this.Name = "FormReadRSS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "MELSALIO-RssTools : ReadRSS";
            this.splitContainer1.Panel1.ResumeLayout( false );
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout( false );
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout( false );
            this.toolStripMain.ResumeLayout( false );
            this.toolStripMain.PerformLayout();
            this.toolStripViews.ResumeLayout( false );
            this.toolStripViews.PerformLayout();
            this.menuMain.ResumeLayout( false );
            this.menuMain.PerformLayout();
            this.statusStrip1.ResumeLayout( false );
            this.statusStrip1.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        /// <summary>
        /// Disposing the components container releases the timer and the windows context menu that
        /// were created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Class Members

        /// <summary>
        /// Owns the background feed updating; OnLoad adds the root folder to it and starts it,
        /// OnClosing stops it.
        /// </summary>
        private UpdateManager m_oUpdateManager;
        /// <summary>
        /// The single feed tree shared by the tree view, the update manager and the options XML.
        /// </summary>
        private MELSALIO.RSS.Classes.Reader.Folder m_oFolderRoot;
        /// <summary>
        /// Open views in the right panel; the single feed view is kept at index 0 and article views
        /// are appended.
        /// </summary>
        private List<Control> m_arrViews;

        private ToolStripButton toolStripButtonCollapseTree;
        private ToolStripSeparator toolStripSeparator2;

        /// <summary>
        /// Set by UpdateStructure and consumed by timerRefreshStructure_Tick; a structure refresh
        /// takes precedence over a style refresh.
        /// </summary>
        private bool m_bUpdateStructure;
        private bool m_bUpdateStyle;

        #endregion

        /// <summary>
        /// InitializeComponent must run first because every handler below is attached to controls
        /// it creates. The root folder is bound to the tree before OptionsLoad fills it, so the
        /// tree shows the same object that gets loaded.
        /// </summary>
        public FormReadRSS()
        {
            this.InitializeComponent();

            this.Icon = Resources_Reader.SE_ReadRSS;

            this.m_oUpdateManager = new UpdateManager( );
            this.m_oFolderRoot = new MELSALIO.RSS.Classes.Reader.Folder( );
            this.m_arrViews = new List<Control>();

            // attach events

            this.timerRefreshStructure.Tick += new EventHandler( this.timerRefreshStructure_Tick );

            this.toolStripButtonCollapseTree.Click += new EventHandler( this.toolStripButtonCollapse_Click );
            this.toolStripButtonAddFeed.Click += new EventHandler( this.toolStripButtonAddFeed_Click );
            this.toolStripButtonAddFolder.Click += new EventHandler( this.toolStripButtonAddFolder_Click );
            this.toolStripButtonUpdateFeeds.Click += new EventHandler( this.toolStripButtonUpdateFeeds_Click );

            this.toolButtonClose.Click += new EventHandler( this.toolButtonClose_Click );
            this.toolButtonWindows.Click += new EventHandler( this.toolButtonWindows_Click );

            this.menuFileNewFeed.Click += new EventHandler( this.menuFileNewFeed_Click );
            this.menuFileNewFolder.Click += new EventHandler( this.menuFileNewFolder_Click );
            this.menuFileDelete.Click += new EventHandler( this.menuFileDelete_Click );
            this.menuFileImportFromOPML.Click += new EventHandler( this.menuFileImportFromOPML_Click );
            this.menuFileImportFromDefaults.Click += new EventHandler( this.menuFileImportFromDefaults_Click );
            this.menuFileProperties.Click += new EventHandler( this.menuFileProperties_Click );
            this.menuFileExit.Click += new EventHandler( this.menuFileExit_Click );
            this.menuToolsOptions.Click += new EventHandler( this.menuToolsOptions_Click );
            this.menuHelpAbout.Click += new EventHandler( this.menuHelpAbout_Click );

            this.contextMenuWindows.ItemClicked += new ToolStripItemClickedEventHandler( this.contextMenuWindows_ItemClicked );

            // Replaces the designer's empty folder so the tree, the update manager and the options
            // all share m_oFolderRoot.
            this.viewTreeFeeds1.FolderRoot = this.m_oFolderRoot;
            this.viewTreeFeeds1.SelectedItemChanged += new EventHandler( ViewItem );
            this.viewTreeFeeds1.RequestUpdateFeed += new ViewFeeds.FeedHandler( UpdateFeed );
            this.viewTreeFeeds1.RequestUpdateStructure += new EventHandler( UpdateStructure );

            // load options

            this.m_oFolderRoot.Title = "Message Folders";

            // Fills the root folder and restores window bounds and toggle states, then requests a
            // structure refresh for the first timer tick.
            this.OptionsLoad( );

            // attach localized window

            Localizer.Main.Windows.Add( this );

            Localizer.Main.LocalizeWindows( );
        }


        #region Events Processing

        /// <summary>
        /// Runs after the constructor has restored options. The layout is applied first, defaults
        /// are offered only for an empty tree, and only then does the update manager receive the
        /// root folder and start working.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.SuspendLayout();

            // Called with null arguments to apply the collapse state that OptionsLoad restored
            // into the button's Checked property.
            this.toolStripButtonCollapse_Click( this, null );

            this.ResumeLayout();

            // A root with no folders and no feeds, for example on first run or after a failed XML
            // load in OptionsLoad, opens the defaults import dialog.
            if ( this.m_oFolderRoot.Folders.Count < 1 && this.m_oFolderRoot.Feeds.Count < 1 )
            {
                this.menuFileImportFromDefaults_Click(this, null);
            }

            // The root folder becomes a child of the manager's own root, while single feeds queued
            // by UpdateFeed go straight into the manager root's Feeds list.
            this.m_oUpdateManager.RootFolder.Folders.Add( this.m_oFolderRoot );

            this.m_oUpdateManager.Working = true;

            this.viewTreeFeeds1.RefreshStructure( );
        }

        /// <summary>
        /// Order matters: updating stops first, options and the folder XML are saved while the root
        /// is still open, and only then is the root closed and the cache directory pruned against
        /// the root's feed list.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            // stop updating manager

            this.m_oUpdateManager.Working = false;

            // detach allocated resources

            this.OptionsSave( );

            this.m_oFolderRoot.Close();

            this.RemoveTemporaryFiles();
        }


        #region ILocalizeWindow Members

        /// <summary>
        /// Each caption comes from the localizer with the English text as fallback. Failures are
        /// swallowed, per view and overall, so one bad view or a missing string cannot stop the
        /// rest, and ResumeLayout always runs.
        /// </summary>
        public void OnLocalize()
        {
            this.SuspendLayout();

            try
            {
                Localizer localizer = Localizer.Main;

                this.m_oFolderRoot.Title = localizer.Get( "Forms-Reader-Main-Other-MessageFolders", "Message Folders" );

                this.menuFile.Text = localizer.Get( "Forms-Reader-Main-Menu-File-Title", "File" );
                this.menuFileNew.Text = localizer.Get( "Forms-Reader-Main-Menu-File-New-Title", "New" );
                this.menuFileNewFeed.Text = localizer.Get( "Forms-Reader-Main-Menu-File-New-Feed", "Feed..." );
                this.menuFileNewFolder.Text = localizer.Get( "Forms-Reader-Main-Menu-File-New-Folder", "Folder..." );
                this.menuFileDelete.Text = localizer.Get( "Forms-Reader-Main-Menu-File-Delete", "Delete" );
                this.menuFileImport.Text = localizer.Get( "Forms-Reader-Main-Menu-File-Import-Title", "Import" );
                this.menuFileImportFromOPML.Text = localizer.Get( "Forms-Reader-Main-Menu-File-Import-FromOPML", "From OPML file..." );
                this.menuFileImportFromDefaults.Text = localizer.Get( "Forms-Reader-Main-Menu-File-Import-FromDefaults", "From Defaults..." );
                this.menuFileProperties.Text = localizer.Get( "Forms-Reader-Main-Menu-File-Properties", "Properties..." );
                this.menuFileExit.Text = localizer.Get( "Forms-Reader-Main-Menu-File-Exit", "Exit" );

                this.menuTools.Text = localizer.Get( "Forms-Reader-Main-Menu-Tools-Title", "Tools" );
                this.menuToolsOptions.Text = localizer.Get( "Forms-Reader-Main-Menu-Tools-Options", "Options..." );

                this.menuHelp.Text = localizer.Get( "Forms-Reader-Main-Menu-Help-Title", "Help" );
                this.menuHelpAbout.Text = localizer.Get( "Forms-Reader-Main-Menu-Help-About", "About..." );

                this.toolStripButtonCollapseTree.Text = localizer.Get("Forms-Reader-Main-Tools-CollapseTree-Title", "");
                this.toolStripButtonCollapseTree.ToolTipText = localizer.Get("Forms-Reader-Main-Tools-CollapseTree-Tip", "Show/hide feeds tree");

                this.toolStripButtonAddFeed.Text = localizer.Get( "Forms-Reader-Main-Tools-AddFeed-Title", "" );
                this.toolStripButtonAddFeed.ToolTipText = localizer.Get( "Forms-Reader-Main-Tools-AddFeed-Tip", "Add new RSS feed..." );

                this.toolStripButtonAddFolder.Text = localizer.Get( "Forms-Reader-Main-Tools-AddFolder-Title", "" );
                this.toolStripButtonAddFolder.ToolTipText = localizer.Get( "Forms-Reader-Main-Tools-AddFolder-Tip", "Add new folder..." );

                this.toolStripButtonUpdateFeeds.Text = localizer.Get( "Forms-Reader-Main-Tools-AutoUpdate-Title", "Automatic Update Feeds" );
                this.toolStripButtonUpdateFeeds.ToolTipText = localizer.Get( "Forms-Reader-Main-Tools-AutoUpdate-Tip", "Enable or disable automatic update of feeds" );

                this.toolButtonWindows.ToolTipText = localizer.Get( "Forms-Reader-Main-Tools-Windows-Tip", "Select active windows" );
                this.toolButtonClose.ToolTipText = localizer.Get( "Forms-Reader-Main-Tools-Close-Tip", "Close active window" );

                // The tree view localizes its own captions; the open views are handled in the loop
                // below.
                this.viewTreeFeeds1.OnLocalize();

                // Only views that implement ILocalizeWindow are updated; null entries are skipped.
                for (int i = 0; i < this.m_arrViews.Count; i++)
                {
                    try
                    {
                        if (this.m_arrViews[i] == null)
                        {
                            continue;
                        }

                        if (this.m_arrViews[i] is ILocalizeWindow)
                        {
                            ((ILocalizeWindow)this.m_arrViews[i]).OnLocalize();
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }

            this.ResumeLayout();
        }

        #endregion

        #region Timer Events

        /// <summary>
        /// Runs on the UI thread every 250 ms. A pending structure refresh clears both flags, so a
        /// style-only request made in the same interval is not run separately.
        /// </summary>
        private void timerRefreshStructure_Tick(object sender, EventArgs e)
        {
            Int32 i;

            if (this.m_bUpdateStructure)
            {
                this.m_bUpdateStructure = false;
                this.m_bUpdateStyle = false;

                // Detaching and then reattaching over the whole tree gives every feed, including
                // ones added since the last tick, exactly one Changed handler; removing a handler
                // that was never added has no effect.
                FolderRootAttachEvents(this.m_oFolderRoot, false);
                FolderRootAttachEvents(this.m_oFolderRoot, true);

                this.viewTreeFeeds1.RefreshStructure();

                // refresh others views

                for (i = 0; i < this.m_arrViews.Count; i++)
                {
                    // Matches the exact ViewFeed type, so article views are not refreshed here.
                    if (this.m_arrViews[i] != null && this.m_arrViews[i].GetType() == typeof(ViewFeed))
                    {
                        ViewFeed oView = this.m_arrViews[i] as ViewFeed;
                        oView.RefreshStructure();
                    }
                }
            }

            // Style-only refresh, requested by UpdateStructure with a Boolean false sender.
            if (this.m_bUpdateStyle)
            {
                this.m_bUpdateStyle = false;

                this.viewTreeFeeds1.RefreshStyle();

                // style refresh at others views

                for (i = 0; i < this.m_arrViews.Count; i++)
                {
                    if (this.m_arrViews[i] != null && this.m_arrViews[i].GetType() == typeof(ViewFeed))
                    {
                        ViewFeed oView = this.m_arrViews[i] as ViewFeed;
                        oView.RefreshStyle();
                    }
                }
            }
        }

        #endregion

        #region Feeds : Menu Events

        /// <summary>
        /// The tree view owns the feed editing commands; the menu items and toolbar buttons only
        /// forward to it.
        /// </summary>
        private void menuFileNewFeed_Click(object sender, EventArgs e)
        {
            this.viewTreeFeeds1.AddNewFeed( );
        }

        private void menuFileNewFolder_Click(object sender, EventArgs e)
        {
            this.viewTreeFeeds1.AddNewFolder();
        }

        private void menuFileDelete_Click(object sender, EventArgs e)
        {
            this.viewTreeFeeds1.DeleteFolderOrFeed();
        }

        private void menuFileProperties_Click(object sender, EventArgs e)
        {
            this.viewTreeFeeds1.ViewProperties();
        }

        /// <summary>
        /// A cancelled dialog or a failed import leaves the tree unchanged; only a successful
        /// import requests a structure refresh.
        /// </summary>
        private void menuFileImportFromOPML_Click(object sender, EventArgs e)
        {
            // select file to import from

            OpenFileDialog oDialog = new OpenFileDialog();

            oDialog.Title = Localizer.Main.Get("Forms-Open-OPML", "Select File");
            // Accepts both .opml and .xml extensions under one filter entry.
            oDialog.Filter = "OPML Files|*.opml;*.xml";
            oDialog.CheckFileExists = true;
            oDialog.ShowReadOnly = false;
            oDialog.Multiselect = false;

            if (oDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // import selected file

            OPML oOPML = new OPML();

            // The OPML file is read into m_oFolderRoot itself, so imported entries join the
            // existing tree.
            if (!oOPML.ImportFile(oDialog.FileName, this.m_oFolderRoot))
            {
                return;
            }

            this.UpdateStructure(true, null);
        }

        /// <summary>
        /// The dialog starts from the embedded default OPML text, and the text it returns is what
        /// gets imported, so the user's choices in the dialog decide what is added.
        /// </summary>
        private void menuFileImportFromDefaults_Click( object sender, EventArgs e )
        {
            FormImportFeeds oDialog = new FormImportFeeds( );

            oDialog.OpmlString = Resources_Reader.OpmlDefault;

            // When reached from OnLoad the form is not yet on screen, so it is made visible before
            // becoming the owner of the modal dialog.
            this.Visible = true;

            if ( oDialog.ShowDialog( this ) != DialogResult.OK )
            {
                return;
            }

            OPML oOPML = new OPML( );

            if ( !oOPML.ImportXml( oDialog.OpmlString, this.m_oFolderRoot ) )
            {
                return;
            }

            this.UpdateStructure( true, null );
        }

        private void menuFileExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// A structure refresh is requested whatever the dialog result, so changed options reach
        /// the views on the next tick.
        /// </summary>
        private void menuToolsOptions_Click(object sender, EventArgs e)
        {
            FormOptionsReader oFormOptions = new FormOptionsReader();

            oFormOptions.AllowHistoryClear = true;

            oFormOptions.ShowDialog();

            this.UpdateStructure(true, null);
        }

        private void menuHelpAbout_Click(object sender, EventArgs e)
        {
            FormAbout oFormAbout = new FormAbout();

            oFormAbout.ShowDialog();
        }

        #endregion

        #region Feeds : ToolStrip Events

        // collapse feeds tree

        private void toolStripButtonCollapse_Click(object sender, EventArgs e)
        {
            // Toggles the feed tree between full and collapsed. When collapsed, the tree and every
            // button except the toggle are hidden, and the toolbar stacks vertically as a narrow
            // strip with a fixed 1-pixel splitter.
            this.splitContainer1.SuspendLayout();
            this.toolStripMain.SuspendLayout();

            this.viewTreeFeeds1.Visible = !this.toolStripButtonCollapseTree.Checked;

            this.toolStripButtonAddFeed.Visible = !this.toolStripButtonCollapseTree.Checked;
            this.toolStripButtonAddFolder.Visible = !this.toolStripButtonCollapseTree.Checked;
            this.toolStripButtonUpdateFeeds.Visible = !this.toolStripButtonCollapseTree.Checked;

            this.toolStripSeparator1.Visible = !this.toolStripButtonCollapseTree.Checked;
            this.toolStripSeparator2.Visible = !this.toolStripButtonCollapseTree.Checked;

            if (this.toolStripButtonCollapseTree.Checked)
            {
                // When collapsed, the left panel's minimum width equals the toolbar's height,
                // which is the width of the vertical strip.
                this.splitContainer1.Panel1MinSize = this.toolStripMain.Height;
                this.splitContainer1.SplitterWidth = 1;

                this.toolStripButtonCollapseTree.Image = Resources_Reader.PanelShow;
                this.toolStripMain.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                this.toolStripMain.Padding = new Padding(1, 1, 0, 0);
            }
            else
            {
                // Expanded minimum width, matching the designer value.
                this.splitContainer1.Panel1MinSize = 280;
                this.splitContainer1.SplitterWidth = 4;

                this.toolStripButtonCollapseTree.Image = Resources_Reader.PanelHide;
                this.toolStripMain.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
                this.toolStripMain.Padding = new Padding(1, 0, 1, 0);
            }

            // Either way the splitter lands on the minimum width: the toolbar height when
            // collapsed, 280 when expanded, so expanding always reopens the tree at 280 pixels.
            this.splitContainer1.IsSplitterFixed = this.toolStripButtonCollapseTree.Checked;
            this.splitContainer1.SplitterDistance = this.splitContainer1.Panel1MinSize;

            this.toolStripMain.ResumeLayout();
            this.splitContainer1.ResumeLayout();
        }

        /// <summary>
        /// Shares the menu command so the button and the menu behave the same.
        /// </summary>
        private void toolStripButtonAddFeed_Click(object sender, EventArgs e)
        {
            this.menuFileNewFeed_Click(sender, e);
        }

        private void toolStripButtonAddFolder_Click(object sender, EventArgs e)
        {
            this.menuFileNewFolder_Click(sender, e);
        }

        /// <summary>
        /// CheckOnClick has already flipped Checked when Click fires, so the new state is what is
        /// stored in Options.Main.AutoUpdateFeeds.
        /// </summary>
        private void toolStripButtonUpdateFeeds_Click(object sender, EventArgs e)
        {
            if (this.toolStripButtonUpdateFeeds.Checked)
            {
                Options.Main.AutoUpdateFeeds = this.toolStripButtonUpdateFeeds.Checked;
            }
            else
            {
                Options.Main.AutoUpdateFeeds = this.toolStripButtonUpdateFeeds.Checked;
            }
        }

        #endregion

        #region Windows : Events

        /// <summary>
        /// Returns the first ViewFeed in m_arrViews. Feed views are only created by ViewItem, and
        /// only when this search finds none, so there is at most one feed view and it is reused for
        /// every selection.
        /// </summary>
        private bool WindowsFindFeed(out ViewFeed oView, out TabStripButton oButton)
        {
            for (int i = 0; i < this.m_arrViews.Count; i++)
            {
                if (this.m_arrViews[i].GetType() == typeof(ViewFeed))
                {
                    oView = this.m_arrViews[i] as ViewFeed;
                    oButton = oView.Tag as TabStripButton;

                    return true;
                }
            }

            oView = null;
            oButton = null;

            return false;
        }

        /// <summary>
        /// Creates a feed view and its tab, linked both ways through their Tag properties, but adds
        /// neither to any collection; the caller does that. Any exception yields false with both
        /// outputs null.
        /// </summary>
        private bool WindowsCreateFeed(string strButtonText, out ViewFeed oView, out TabStripButton oButton)
        {
            try
            {
                // create view control

                oView = new ViewFeed();
                oButton = new TabStripButton();

                oView.Location = new Point(0, 0);
                // Sized to the panel before Dock fill takes over, so it starts at the right size
                // when added.
                oView.Size = new Size(this.panelViews.ClientSize.Width, this.panelViews.ClientSize.Height);
                oView.Dock = DockStyle.Fill;
                oView.Tag = oButton;

                // attach events

                oView.OpenArticle += new OpenArticleHandler(this.ViewArticle);
                oView.OpenWebPage += new OpenWebPageHandler(ViewWebPage);
                oView.StatusTextChanged += new EventHandler(ViewFeed_StatusTextChanged);

                // prepare button

                oView.Text = strButtonText;

                oButton.Text = strButtonText;
                oButton.Width = 200;
                oButton.Tag = oView;
                oButton.CheckOnClick = false;

                // attach events
                oButton.Click += new EventHandler(ToolStripTabButton_Click);
            }
            catch
            {
                oView = null;
                oButton = null;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Like WindowsCreateFeed, but for an article tab that shortens its titles and closes on
        /// double-click. The caller adds the pair to m_arrViews, the tab strip and the panel.
        /// </summary>
        private bool WindowsCreateArticle(string strButtonText, out ViewArticle oView, out TabStripButton oButton)
        {
            try
            {
                // create view control

                oView = new ViewArticle();
                oButton = new TabStripButton();

                oView.Location = new Point(0, 0);
                oView.Size = new Size(this.panelViews.ClientSize.Width, this.panelViews.ClientSize.Height);
                oView.Dock = DockStyle.Fill;
                oView.Tag = oButton;

                // attach events

                oView.StatusTextChanged += new EventHandler(ViewArticle_StatusTextChanged);
                oView.TitleTextChanged += new EventHandler(ViewArticle_TitleTextChanged);
                oView.NewWindowRequest += new EventHandler(ViewArticle_NewWindowRequest);

                // prepare button

                oView.Text = Common.ShortenString(strButtonText, c_nTitleViewLength);

                // The same title is shortened twice, for example to at most 45 characters for the
                // tab and 100 for the view, so the Windows menu can show the longer form.
                oButton.Text = Common.ShortenString(strButtonText, c_nTitleButtonLength);
                oButton.Width = 200;
                oButton.Tag = oView;
                oButton.CheckOnClick = false;
                oButton.DoubleClickEnabled = true;

                // attach events

                oButton.Click += new EventHandler(ToolStripTabButton_Click);
                oButton.DoubleClick += new EventHandler(ToolStripTabButton_DoubleClick);
            }
            catch
            {
                oView = null;
                oButton = null;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Accepts either half of a view and tab pair and recovers the missing half from the
        /// other's Tag. Returns false when both are null or the Tag is not the matching type; once
        /// removal starts it returns true even if a step throws.
        /// </summary>
        private bool WindowsCloseArticle(ViewArticle oView, TabStripButton oButton)
        {
            if ( oView == null && oButton == null )
            {
                return false;
            }

            if (oView == null)
            {
                // Exact type test, so only article tabs can be closed this way; the feed tab
                // carries a ViewFeed.
                if (oButton.Tag.GetType() != typeof(ViewArticle))
                {
                    return false;
                }

                oView = oButton.Tag as ViewArticle;
            }

            if (oButton == null)
            {
                if (oView.Tag.GetType() != typeof(TabStripButton))
                {
                    return false;
                }

                oButton = oView.Tag as TabStripButton;
            }

            if (oView == null || oButton == null)
            {
                return false;
            }

            try
            {
                {
                    // Removal order keeps the collections in step: panel, view list, dispose, then
                    // the tab.
                    this.panelViews.SuspendLayout();

                    // remove from control

                    this.panelViews.Controls.Remove(oView);

                    // remove from view arrays

                    this.m_arrViews.Remove(oView);

                    // release the view

                    oView.Dispose();

                    // remove from views strip

                    this.toolStripViews.Items.Remove(oButton);

                    // reselect previous view

                    if (this.toolStripViews.Items.Count > 0 && this.toolStripViews.Items[0].GetType() == typeof(TabStripButton))
                    {
                        // Item 0 is the feed tab when one exists, because ViewItem inserts it at
                        // position 0; otherwise it is the Close button, which is not a
                        // TabStripButton, so nothing gets selected.
                        this.toolStripViews.SelectedTab = this.toolStripViews.Items[0] as TabStripButton;
                        this.toolStripViews.Items[0].PerformClick();
                    }

                    this.panelViews.ResumeLayout();
                }
            }
            catch
            {
            }

            return true;
        }

        /// <summary>
        /// Each menu entry's Tag is a tab button; selecting it and clicking it brings its view to
        /// the front.
        /// </summary>
        private void contextMenuWindows_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == null || e.ClickedItem.Tag == null || e.ClickedItem.Tag.GetType() != typeof(TabStripButton))
            {
                return;
            }

            this.toolStripViews.SelectedTab = e.ClickedItem.Tag as TabStripButton;

            (e.ClickedItem.Tag as TabStripButton).PerformClick();
        }

        /// <summary>
        /// Attached only to the "New Window" tab; it opens a fixed start page as a new article tab
        /// through ViewWebPage.
        /// </summary>
        private void toolButtonNewWindow_Click(object sender, EventArgs e)
        {
            this.ViewWebPage("http://google.com/");
        }

        /// <summary>
        /// Rebuilds the menu on every click from the current tabs, so it never lists closed views.
        /// Non-TabStripButton items and the "New Window" tab, recognised by its string Tag, are
        /// skipped.
        /// </summary>
        private void toolButtonWindows_Click(object sender, EventArgs e)
        {
            Int32 i;
            String strText;
            Control oControl;
            ToolStripMenuItem oItem;

            this.contextMenuWindows.Items.Clear();

            for (i = 0; i < this.toolStripViews.Items.Count; i++)
            {
                if (this.toolStripViews.Items[i].GetType() != typeof(TabStripButton) || this.toolStripViews.Items[i].Tag is String)
                {
                    continue;
                }

                strText = this.toolStripViews.Items[i].Text;

                if (this.toolStripViews.Items[i].Tag is Control)
                {
                    oControl = this.toolStripViews.Items[i].Tag as Control;

                    // Uses the view's text when it is longer than the button's, because the button
                    // text is shortened more heavily.
                    if (oControl.Text.Length > strText.Length)
                    {
                        strText = oControl.Text;
                    }
                }

                oItem = new ToolStripMenuItem(strText);
                oItem.Tag = this.toolStripViews.Items[i];
                this.contextMenuWindows.Items.Add(oItem);
            }

            // Opens just below the Windows button, shifted 2 pixels left.
            Point oLocation = new Point(this.toolButtonWindows.Bounds.Left - 2, this.toolButtonWindows.Bounds.Bottom);

            this.contextMenuWindows.Show(this.toolStripViews, oLocation, ToolStripDropDownDirection.Default);
        }

        /// <summary>
        /// Only article tabs can be closed; with the feed tab selected the Tag test below returns
        /// and nothing happens.
        /// </summary>
        private void toolButtonClose_Click(object sender, EventArgs e)
        {
            if (this.toolStripViews.SelectedTab == null || this.toolStripViews.SelectedTab.GetType() != typeof(TabStripButton))
            {
                return;
            }

            TabStripButton oButton = this.toolStripViews.SelectedTab as TabStripButton;

            if (oButton == null || oButton.Tag == null || oButton.Tag.GetType() != typeof(ViewArticle))
            {
                return;
            }

            ViewArticle oView = oButton.Tag as ViewArticle;

            this.WindowsCloseArticle(oView, oButton);
        }

        /// <summary>
        /// Selects the tab and brings its view to the front of panelViews, where all views overlap.
        /// Also called directly with a null EventArgs after a view is created or loaded.
        /// </summary>
        private void ToolStripTabButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender == null || sender.GetType() != typeof(TabStripButton))
                {
                    return;
                }

                TabStripButton oButton = sender as TabStripButton;

                if (oButton.Tag == null)
                {
                    return;
                }

                this.toolStripViews.SelectedTab = oButton;

                (oButton.Tag as UserControl).BringToFront();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Double-click is enabled only on article tabs, and the exact-type test keeps the feed tab
        /// open.
        /// </summary>
        private void ToolStripTabButton_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (sender == null || sender.GetType() != typeof(TabStripButton))
                {
                    return;
                }

                TabStripButton oButton = sender as TabStripButton;

                if (oButton.Tag == null || oButton.Tag.GetType() != typeof(ViewArticle))
                {
                    return;
                }

                ViewArticle oView = oButton.Tag as ViewArticle;

                this.WindowsCloseArticle(oView, oButton);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Mirrors the feed view's status text in the window's status bar.
        /// </summary>
        private void ViewFeed_StatusTextChanged(object sender, EventArgs e)
        {
            try
            {
                if (sender == null || sender.GetType() != typeof(ViewFeed))
                {
                    return;
                }

                ViewFeed oView = sender as ViewFeed;

                this.toolStatusLabel.Text = oView.StatusText;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Closes the article view that raised the event, finding its tab through the view's Tag.
        /// </summary>
        private void ViewArticle_RequestClose(object sender, EventArgs e)
        {
            try
            {
                if (sender == null || sender.GetType() != typeof(ViewArticle))
                {
                    return;
                }

                ViewArticle oView = sender as ViewArticle;

                TabStripButton oButton = oView.Tag as TabStripButton;

                this.WindowsCloseArticle(oView, oButton);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Mirrors an article view's status text in the window's status bar.
        /// </summary>
        private void ViewArticle_StatusTextChanged(object sender, EventArgs e)
        {
            try
            {
                if (sender == null || sender.GetType() != typeof(ViewArticle))
                {
                    return;
                }

                ViewArticle oView = sender as ViewArticle;

                this.toolStatusLabel.Text = oView.StatusText;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps a titled article's view text and tab text in step with its new title, each
        /// shortened to its own limit.
        /// </summary>
        private void ViewArticle_TitleTextChanged(object sender, EventArgs e)
        {
            try
            {
                ViewArticle oSender = (ViewArticle)sender;

                if ((oSender.Tag == null) || !(oSender.Tag is TabStripButton))
                {
                    return;
                }

                String strText = oSender.TitleText;

                oSender.Text = Common.ShortenString(strText, c_nTitleViewLength);

                (oSender.Tag as TabStripButton).Text = Common.ShortenString(strText, c_nTitleButtonLength);
            }
            catch
            {
            }
        }

        /// <summary>
        /// This event passes the requested URL as the sender instead of the view; anything other
        /// than a string is ignored.
        /// </summary>
        private void ViewArticle_NewWindowRequest(object sender, EventArgs e)
        {
            try
            {
                if ((sender == null) || !(sender is String))
                {
                    return;
                }

                this.ViewWebPage(sender as String);
            }
            catch
            {
            }
        }

        #endregion

        #region Options : Save/load

        /// <summary>
        /// The "Feeds" options node's first child holds the serialised root folder. A successful
        /// parse is sorted by title; a missing node or a failed parse leaves an empty root, which
        /// OnLoad then answers with the defaults import.
        /// </summary>
        private void OptionsLoad()
        {
            Options oOption = Options.Main.GetOptions("Feeds");

            // load root folder from xml

            if (oOption != null && oOption.XmlNode != null && oOption.XmlNode.FirstChild != null)
            {

                if (this.m_oFolderRoot.FromXmlNode(oOption.XmlNode.FirstChild))
                {
                    this.m_oFolderRoot.SortByTitle();
                }
                else
                {
                    this.m_oFolderRoot.Feeds.Clear();
                    this.m_oFolderRoot.Folders.Clear();
                }
            }
            else
            {
                this.m_oFolderRoot.Feeds.Clear();
                this.m_oFolderRoot.Folders.Clear();
            }

            // restore window state

            try
            {
                // Window-state restore is wrapped so that bad or missing settings never stop
                // start-up.
                this.toolStripButtonUpdateFeeds.Checked = Options.Main.AutoUpdateFeeds;
                this.toolStripButtonCollapseTree.Checked = Options.Main.WindowSplitterVerticalCollapsed;

                if (!this.toolStripButtonCollapseTree.Checked)
                {
                    // The saved width is applied only when the tree is not collapsed, because
                    // collapsed widths are never saved.
                    this.splitContainer1.SplitterDistance = Options.Main.WindowSplitterVertical;
                }

                if (Options.Main.WindowMaximized)
                {
                    this.WindowState = FormWindowState.Maximized;
                }
                else
                {
                    this.WindowState = FormWindowState.Normal;

                    Point oLocation = new Point(Options.Main.WindowPositionX, Options.Main.WindowPositionY);

                    // Coordinates below -1000 are treated as unset and replaced by a point 64
                    // pixels inside the primary screen's working area.
                    if (oLocation.X < -1000 || oLocation.Y < -1000)
                    {
                        Rectangle oRectScreen = Screen.PrimaryScreen.WorkingArea;

                        oLocation = new Point(oRectScreen.Left + 64, Screen.PrimaryScreen.WorkingArea.Top + 64);
                    }

                    Size oSize = new Size(Options.Main.WindowSizeX, Options.Main.WindowSizeY);

                    if (oSize.Width < -1000 || oSize.Height < -1000)
                    {
                        // An unset size becomes the working area less 128 pixels in each
                        // direction, but never below 200; a 1920x1040 working area gives 1792x912.
                        oSize = new Size(Math.Max(200, Screen.PrimaryScreen.WorkingArea.Width - 128), Math.Max(200, Screen.PrimaryScreen.WorkingArea.Height - 128));
                    }

                    this.SetBounds(oLocation.X, oLocation.Y, oSize.Width, oSize.Height);
                }
            }
            catch
            {
            }

            // Requests a refresh so the next tick attaches the feed handlers and redraws the
            // loaded tree.
            this.UpdateStructure(true, null);
        }

        /// <summary>
        /// The feed view and window-state parts are each wrapped so that failures there are
        /// ignored; the final XML store is outside any try, so its exceptions reach OnClosing.
        /// </summary>
        private void OptionsSave()
        {
            // Save feeds option

            try
            {
                ViewFeed oViewFeed;
                TabStripButton oTabButton;

                oViewFeed = null;
                oTabButton = null;

                // Only the single feed view, if one is open, has options of its own to save.
                if (this.WindowsFindFeed(out oViewFeed, out oTabButton))
                {
                    oViewFeed.OptionsSave();
                }
            }
            catch
            {
            }

            // Save window state

            try
            {
                Options.Main.WindowSplitterVerticalCollapsed = this.toolStripButtonCollapseTree.Checked;

                if (!this.toolStripButtonCollapseTree.Checked)
                {
                    // Saved only when expanded, so the narrow collapsed width never overwrites the
                    // remembered tree width.
                    Options.Main.WindowSplitterVertical = this.splitContainer1.SplitterDistance;
                }

                Options.Main.WindowMaximized = (this.WindowState == FormWindowState.Maximized);

                // Position and size are saved only in the normal state, so the restored bounds
                // survive a session that ends maximised.
                if (!Options.Main.WindowMaximized)
                {
                    Options.Main.WindowPositionX = this.Location.X;
                    Options.Main.WindowPositionY = this.Location.Y;
                    Options.Main.WindowSizeX = this.Size.Width;
                    Options.Main.WindowSizeY = this.Size.Height;
                }
            }
            catch
            {
            }

            // Save treeFeeds option

            Options oOption = Options.Main.GetOptions("Feeds");

            // save root folder as xml

            oOption.XmlNode.InnerXml = this.m_oFolderRoot.ToXmlString();
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Loads the root folder from an XML file and requests a refresh on success; returns false
        /// on a failed load or any exception.
        /// </summary>
        private bool FolderRootFromXmlFile(String strFilePath)
        {
            // set root folder from file

            try
            {
                if (!this.m_oFolderRoot.FromXmlFile(strFilePath))
                {
                    return false;
                }

                this.UpdateStructure(true, null);

                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Walks the tree depth-first, subfolders before the folder's own feeds, adding or removing
        /// UpdateStructure on each feed's Changed event. A failure on one feed does not stop the
        /// walk.
        /// </summary>
        private void FolderRootAttachEvents(Folder oFolder, bool bAttach)
        {
            for (int i = 0; i < oFolder.Folders.Count; i++)
            {
                this.FolderRootAttachEvents(oFolder.Folders[i], bAttach);
            }

            for (int i = 0; i < oFolder.Feeds.Count; i++)
            {
                try
                {
                    if (bAttach)
                    {
                        oFolder.Feeds[i].Changed += new EventHandler(UpdateStructure);
                    }
                    else
                    {
                        oFolder.Feeds[i].Changed -= new EventHandler(UpdateStructure);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Shows the selected tree item in the single feed view, creating it on first use. Only
        /// exact Feed or Folder types are handled. If loading the item fails, the view is not
        /// brought forward and the tab keeps its old title.
        /// </summary>
        private void ViewItem(Object oItem, EventArgs oArgs)
        {
            // sanity test

            if(oItem == null)
            {
                return;
            }

            // select item type

            Feed oFeed;
            Folder oFolder;

            oFeed = (oItem.GetType() == typeof(Feed) ? oItem as Feed : null);
            oFolder = (oItem.GetType() == typeof(Folder) ? oItem as Folder : null);

            if (oFeed == null && oFolder == null)
            {
                return;
            }

            String strTitle;

            strTitle = (oFeed != null ? oFeed.Title : (oFolder != null ? oFolder.Title : ""));

            // seek for existing view of selected feed

            ViewFeed oView;
            TabStripButton oViewButton;

            if (!this.WindowsFindFeed(out oView, out oViewButton))
            {
                // if there is no existing view, create new

                if (!this.WindowsCreateFeed(strTitle, out oView, out oViewButton))
                {
                    return;
                }

                // add to views

                oView.OnLocalize();

                // Kept at index 0 so WindowsFindFeed finds it first, with its tab also inserted at
                // position 0.
                this.m_arrViews.Insert(0, oView);

                this.AddToolStripViewButton(0, oViewButton);

                this.panelViews.Controls.Add(oView);
            }

            if (oView == null || oViewButton == null)
            {
                return;
            }

            // load selected item into view

            if (oFeed != null)
            {
                if (!oView.FromFeed(oFeed))
                {
                    return;
                }
            }
            else if (oFolder != null)
            {
                if (!oView.FromFolder(oFolder))
                {
                    return;
                }
            }

            // select & update view

            this.ToolStripTabButton_Click(oViewButton, null);

            oViewButton.Text = strTitle;
        }

        /// <summary>
        /// Shortcut that shows one feed through ViewItem.
        /// </summary>
        private void ViewFeed(MELSALIO.RSS.Classes.Reader.Feed oFeed)
        {
            this.ViewItem(oFeed, null);
        }

        /// <summary>
        /// Each call opens a new article tab at the end of the strip; items without a link are
        /// ignored. The view is added to the panel and brought to the front before its content is
        /// loaded.
        /// </summary>
        private void ViewArticle(Item oItem)
        {
            // sanity test

            if (oItem == null || oItem.Link.Length < 1)
            {
                return;
            }

            // create new view

            ViewArticle oView;
            TabStripButton oButton;

            if (!this.WindowsCreateArticle(oItem.Title, out oView, out oButton))
            {
                return;
            }

            oView.OnLocalize();

            this.m_arrViews.Add(oView);

            this.AddToolStripViewButton(-1, oButton);

            this.panelViews.SuspendLayout();
            this.panelViews.Controls.Add(oView);
            this.panelViews.ResumeLayout(true);

            // show it

            this.ToolStripTabButton_Click(oButton, null);

            oView.FromFeedItem(oItem);
        }

        /// <summary>
        /// Opens a URL in a new article tab titled with the URL itself; null or empty strings are
        /// ignored.
        /// </summary>
        private void ViewWebPage(String strUrl)
        {
            // sanity test

            if (strUrl == null || strUrl.Length < 1)
            {
                return;
            }

            ViewArticle oView;
            TabStripButton oButton;

            if (!this.WindowsCreateArticle(strUrl, out oView, out oButton))
            {
                return;
            }

            oView.OnLocalize();

            this.m_arrViews.Add(oView);

            this.AddToolStripViewButton(-1, oButton);

            this.panelViews.SuspendLayout();
            this.panelViews.Controls.Add(oView);
            this.panelViews.ResumeLayout(true);

            // show it

            this.ToolStripTabButton_Click(oButton, null);

            oView.FromWebPage(strUrl);
        }

        /// <summary>
        /// Opens HTML text in a new article tab; both the title and the text must be non-empty.
        /// </summary>
        private void ViewHtmlText(String strTitle, String strHtmlText)
        {
            // sanity test

            if (strTitle == null || strTitle.Length < 1 || strHtmlText == null || strHtmlText.Length < 1)
            {
                return;
            }

            // create new view

            ViewArticle oView;
            TabStripButton oButton;

            if (!this.WindowsCreateArticle(strTitle, out oView, out oButton))
            {
                return;
            }

            oView.OnLocalize();

            this.m_arrViews.Add(oView);

            this.AddToolStripViewButton(-1, oButton);

            this.panelViews.SuspendLayout();
            this.panelViews.Controls.Add(oView);
            this.panelViews.ResumeLayout(true);

            // show it

            this.ToolStripTabButton_Click(oButton, null);

            oView.FromHtmlText(strHtmlText);
        }

        /// <summary>
        /// Places the feed at the front of the update manager root's Feeds list, next to the root
        /// folder that OnLoad added.
        /// </summary>
        private void UpdateFeed(Feed oFeed)
        {
            if (oFeed == null)
            {
                return;
            }

            this.m_oUpdateManager.RootFolder.Feeds.Insert(0, oFeed);
        }

        /// <summary>
        /// The sender encodes the request. Boolean true asks for a structure refresh and Boolean
        /// false for a style-only one, which also cancels any structure refresh still pending for
        /// the next tick. Any other sender, including null or a feed raising Changed, asks for a
        /// structure refresh.
        /// </summary>
        private void UpdateStructure(object sender, EventArgs e)
        {
            if (sender == null)
            {
                this.m_bUpdateStructure = true;
                return;
            }

            if (sender.GetType() != typeof(Boolean))
            {
                this.m_bUpdateStructure = true;
                return;
            }

            this.m_bUpdateStructure = (Boolean)sender;
            this.m_bUpdateStyle = !this.m_bUpdateStructure;
        }

        /// <summary>
        /// Prunes the feed cache directory at close. Every *.temp file is deleted, then every
        /// extensionless file that is not some feed's file path. Paths shorter than four
        /// characters, such as a bare drive root, are never scanned.
        /// </summary>
        private void RemoveTemporaryFiles()
        {
            // read directory contents

            string strPath;
            string[] oFiles;

            strPath = Feed.GetFolderPath();

            if (strPath.Length < 4)
            {
                return;
            }

            if (!System.IO.Directory.Exists(strPath))
            {
                return;
            }

            // remove temporary files

            oFiles = System.IO.Directory.GetFiles(strPath, "*.temp");

            // Each deletion is wrapped on its own, so a locked file is skipped and the rest are
            // still removed.
            if (oFiles != null)
            {
                Int32 i;

                for (i = 0; i < oFiles.Length; i++)
                {
                    try
                    {
                        System.IO.File.Delete(oFiles[i]);
                    }
                    catch
                    {
                    }
                }
            }

            // remove files that are no longer needed

            oFiles = System.IO.Directory.GetFiles(strPath, "*.");

            // The "*." pattern matches names without an extension; each name is compared
            // case-insensitively with each feed's GetFilePath.
            if (oFiles != null && oFiles.Length > 0)
            {
                MELSALIO.RSS.Classes.Reader.Feeds oFeeds = this.m_oFolderRoot.GetFeeds();

                for (Int32 i = 0; i < oFiles.Length; i++)
                {
                    Boolean bKeep;

                    bKeep = false;

                    for (Int32 j = 0; j < oFeeds.Count; j++)
                    {
                        if (String.Compare(oFiles[i], oFeeds[j].GetFilePath(), true) == 0)
                        {
                            bKeep = true;
                            // The matched feed is removed from oFeeds, so later files are compared
                            // against fewer feeds.
                            oFeeds.RemoveAt(j);
                            break;
                        }
                    }

                    if (!bKeep)
                    {
                        try
                        {
                            System.IO.File.Delete(oFiles[i]);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a view tab, creating the trailing "New Window" tab the first time. nPosition 0 puts
        /// the tab at the front and -1 near the end. With items [Feed, Close, Windows, New], Count
        /// is 4 and a new article goes in at index 2, ahead of the last two items.
        /// </summary>
        private void AddToolStripViewButton(int nPosition, TabStripButton oButton)
        {
            TabStripButton oTabNew = null;

            for (int i = 0; i < this.toolStripViews.Items.Count; i++)
            {
                // The "New Window" tab is recognised by its string Tag, the same test
                // toolButtonWindows_Click uses to leave it out of the menu.
                if (this.toolStripViews.Items[i].Tag is string && (this.toolStripViews.Items[i].Tag as string) == "New Window")
                {
                    oTabNew = this.toolStripViews.Items[i] as TabStripButton;
                    break;
                }
            }

            if (oTabNew == null)
            {
                if (nPosition >= 0)
                {
                    this.toolStripViews.Items.Insert(nPosition, oButton);
                }
                else
                {
                    this.toolStripViews.Items.Add(oButton);
                }

                oTabNew = new TabStripButton(Resources_Reader.NewWindow);
                oTabNew.Tag = "New Window";
                oTabNew.Width = 64;
                oTabNew.Alignment = ToolStripItemAlignment.Left;
                oTabNew.CheckOnClick = false;
                oTabNew.DoubleClickEnabled = false;
                oTabNew.Click += new EventHandler(this.toolButtonNewWindow_Click);
                this.toolStripViews.Items.Add(oTabNew);
            }
            else
            {
                if (nPosition >= 0)
                {
                    // Capping at Count - 2 keeps the last two items after the new tab.
                    this.toolStripViews.Items.Insert(Math.Min(nPosition, this.toolStripViews.Items.Count - 2), oButton);
                }
                else
                {
                    this.toolStripViews.Items.Insert(this.toolStripViews.Items.Count - 2, oButton);
                }
            }
        }

        #endregion

        #endregion        
    }
}
