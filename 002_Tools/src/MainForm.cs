/*
 * Main window that owns one Document, shows it through a DocumentView, and runs new, open, save,
 * save-as and exit from both the menu bar and the toolbar. The field m_RSSData is the single
 * shared document: each file action clears, loads or stores it and then reloads the view, while
 * channel and item edits go straight to the view's own handlers. Before any action that replaces
 * the document or ends the app, OnMenuClick_Close saves it when it is dirty and the settings allow
 * saving on close. Recently used files are kept in a settings section and rebuilt into a submenu
 * after each successful open or save. The form registers with the Localizer so that menu, toolbar
 * and dialog texts follow the current language.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

/// <summary>
/// The main form
/// </summary>
public sealed class MainForm : Form, ILocalizable
{
	/// <summary>
	/// Container for designer components; it is released in Dispose only when disposing is true.
	/// </summary>
	private System.ComponentModel.IContainer components;
	private AppMenuStrip m_MainMenu;
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_File;
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_OpenFile;
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_SaveFileAs;
	private System.Windows.Forms.ToolStripSeparator m_MenuItem_FileSeparator1;
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_ExitApp;
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_Help;
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_ShowAbout;
	private AppToolStrip m_ToolStrip;
	private AppStatusStrip m_StatusBar;
	/// <summary>
	/// View that displays and edits m_RSSData. It receives the document in OnLoad, and its
	/// OnMenuClick handlers are wired to both the RSS menu and the toolbar drop-downs.
	/// </summary>
	private DocumentView m_RSSFiles;
	private System.Windows.Forms.ToolStripButton m_MenuItem_NewFile_Small;
	private System.Windows.Forms.ToolStripSeparator m_ToolStripSeparator1;
	private System.Windows.Forms.ToolStripButton m_MenuItem_OpenFile_Small;
	private System.Windows.Forms.ToolStripButton m_MenuItem_SaveFile_Small;
	private System.Windows.Forms.OpenFileDialog m_OpenFileDialog;
	private System.Windows.Forms.SaveFileDialog m_SaveFileDialog;
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_NewFile;
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_SaveFile;
	private System.Windows.Forms.ToolStripSeparator m_MenuItem_FileSeparator2;
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_RSS;
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_AddChannel;
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_AddItem;
	private System.Windows.Forms.ToolStripDropDownButton m_DropDown_Channel;
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_AddChannel_Small;
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_RemoveChannel_Small;
	private System.Windows.Forms.ToolStripDropDownButton m_DropDown_Item;
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_AddItem_Small;
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_RemoveItem_Small;
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_RemoveChannel;
	private System.Windows.Forms.ToolStripSeparator m_MenuItem_RSSSeparator1;
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_RemoveItem;
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_Tools;
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_Options;
	/// <summary>
	/// Submenu whose entries are rebuilt from settings by UpdateRecentFileOpenList; each entry
	/// carries its file path in Tag.
	/// </summary>
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_RecentOpenFiles;
	/// <summary>
	/// Shows the file name after a successful load, or a translated text after a new document.
	/// </summary>
	private System.Windows.Forms.ToolStripStatusLabel m_StatusBar_Label_Bottom;
	private System.Windows.Forms.ToolStripSeparator m_ToolStripSeparator2;
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_MoveItemUp_Small;
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_MoveItemDown_Small;
	private System.Windows.Forms.ToolStripSeparator m_MenuItem_RSSSeparator2;
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_MoveItemUp;
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_MoveItemDown;
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_DuplicateItem;
	private System.Windows.Forms.ToolStripMenuItem m_MenuItem_DuplicateItem_Small;
	/// <summary>
	/// The one document the form edits. It is created with the form and reused: new and open clear
	/// it rather than replace it.
	/// </summary>
	private Document m_RSSData = new Document();

	/// <summary>
	/// Form initialization
	/// </summary>
	public MainForm()
	{
		// automatically added during designer edit
		InitializeComponent();

		// attach handlers on main-form menu item click events
		m_MenuItem_NewFile.Click += new System.EventHandler(this.m_MenuItem_SaveLoad_NewFile_Click);
		// The controls must already exist from InitializeComponent before these handlers can be
		// attached. Each menu item and its toolbar twin share one handler, so both paths behave
		// the same.
		m_MenuItem_OpenFile.Click += new System.EventHandler(this.m_MenuItem_SaveLoad_OpenFile_Click);
		m_MenuItem_SaveFileAs.Click += new System.EventHandler(this.m_MenuItem_SaveLoad_SaveFileAs_Click);
		m_MenuItem_ExitApp.Click += new System.EventHandler(this.m_MenuItem_SaveLoad_Close_Click);
		// Channel and item commands go directly to the view instead of through handlers on this
		// form.
		m_MenuItem_AddChannel.Click += new System.EventHandler(m_RSSFiles.OnMenuClick_AddChannel);
		m_MenuItem_RemoveChannel.Click += new System.EventHandler(m_RSSFiles.OnMenuClick_RemoveChannel);
		m_MenuItem_AddItem.Click += new System.EventHandler(m_RSSFiles.OnMenuClick_AddItem);
		m_MenuItem_DuplicateItem.Click += new System.EventHandler(m_RSSFiles.OnMenuClick_DuplicateItem);
		m_MenuItem_RemoveItem.Click += new System.EventHandler(m_RSSFiles.OnMenuClick_RemoveItem);
		m_MenuItem_MoveItemUp.Click += new System.EventHandler(m_RSSFiles.OnMenuClick_MoveItemUp);
		m_MenuItem_MoveItemDown.Click += new System.EventHandler(m_RSSFiles.OnMenuClick_MoveItemDown);
		m_MenuItem_Options.Click += new System.EventHandler(m_MenuItem_Tools_Options_Click);
		m_MenuItem_ShowAbout.Click += new System.EventHandler(m_MenuItem_Help_About_Click);
		m_MenuItem_NewFile_Small.Click += new System.EventHandler(this.m_MenuItem_SaveLoad_NewFile_Click);
		m_MenuItem_OpenFile_Small.Click += new System.EventHandler(this.m_MenuItem_SaveLoad_OpenFile_Click);
		// The toolbar save button uses plain save, which asks for a name only when the document
		// has none yet.
		m_MenuItem_SaveFile_Small.Click += new System.EventHandler(this.m_MenuItem_SaveLoad_SaveFile_Click);
		m_MenuItem_AddChannel_Small.Click += new System.EventHandler(m_RSSFiles.OnMenuClick_AddChannel);
		m_MenuItem_RemoveChannel_Small.Click += new System.EventHandler(m_RSSFiles.OnMenuClick_RemoveChannel);
		m_MenuItem_AddItem_Small.Click += new System.EventHandler(m_RSSFiles.OnMenuClick_AddItem);
		m_MenuItem_DuplicateItem_Small.Click += new System.EventHandler(m_RSSFiles.OnMenuClick_DuplicateItem);
		m_MenuItem_RemoveItem_Small.Click += new System.EventHandler(m_RSSFiles.OnMenuClick_RemoveItem);
		m_MenuItem_MoveItemUp_Small.Click += new System.EventHandler(m_RSSFiles.OnMenuClick_MoveItemUp);
		m_MenuItem_MoveItemDown_Small.Click += new System.EventHandler(m_RSSFiles.OnMenuClick_MoveItemDown);

		// attach form for the language updates
		Localizer.Instance.GetListeners().Add(this);
		// The form is registered first so that the notification that follows can reach it.
		Localizer.Instance.NotifyListeners();

		return;
	}

	/// <summary>
	/// destructor
	/// </summary>
	/// <param name="disposing"></param>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				// Only the designer container is released here; the controls in the form's
				// Controls collection are released by the base Form.
				components.Dispose();
			}
		}
		base.Dispose(disposing);

		return;
	}

	/// <summary>
	/// designer layout of the form
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
		this.m_MainMenu = new AppMenuStrip();
		this.m_MenuItem_File = new System.Windows.Forms.ToolStripMenuItem();
		this.m_MenuItem_NewFile = new System.Windows.Forms.ToolStripMenuItem();
		this.m_MenuItem_OpenFile = new System.Windows.Forms.ToolStripMenuItem();
		this.m_MenuItem_RecentOpenFiles = new System.Windows.Forms.ToolStripMenuItem();
		this.m_MenuItem_FileSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		this.m_MenuItem_SaveFile = new System.Windows.Forms.ToolStripMenuItem();
		this.m_MenuItem_SaveFileAs = new System.Windows.Forms.ToolStripMenuItem();
		this.m_MenuItem_FileSeparator2 = new System.Windows.Forms.ToolStripSeparator();
		this.m_MenuItem_ExitApp = new System.Windows.Forms.ToolStripMenuItem();
		this.m_MenuItem_RSS = new System.Windows.Forms.ToolStripMenuItem();
		this.m_MenuItem_AddChannel = new System.Windows.Forms.ToolStripMenuItem();
		this.m_MenuItem_RemoveChannel = new System.Windows.Forms.ToolStripMenuItem();
		this.m_MenuItem_RSSSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		this.m_MenuItem_AddItem = new System.Windows.Forms.ToolStripMenuItem();
		this.m_MenuItem_DuplicateItem = new System.Windows.Forms.ToolStripMenuItem();
		this.m_MenuItem_RemoveItem = new System.Windows.Forms.ToolStripMenuItem();
		this.m_MenuItem_RSSSeparator2 = new System.Windows.Forms.ToolStripSeparator();
		this.m_MenuItem_MoveItemUp = new System.Windows.Forms.ToolStripMenuItem();
		this.m_MenuItem_MoveItemDown = new System.Windows.Forms.ToolStripMenuItem();
		this.m_MenuItem_Tools = new System.Windows.Forms.ToolStripMenuItem();
		this.m_MenuItem_Options = new System.Windows.Forms.ToolStripMenuItem();
		this.m_MenuItem_Help = new System.Windows.Forms.ToolStripMenuItem();
		this.m_MenuItem_ShowAbout = new System.Windows.Forms.ToolStripMenuItem();
		this.m_StatusBar = new AppStatusStrip();
		this.m_StatusBar_Label_Bottom = new System.Windows.Forms.ToolStripStatusLabel();
		this.m_OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
		this.m_SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
		this.m_RSSFiles = new DocumentView();
		this.m_ToolStrip = new AppToolStrip();
		this.m_MenuItem_NewFile_Small = new System.Windows.Forms.ToolStripButton();
		this.m_MenuItem_OpenFile_Small = new System.Windows.Forms.ToolStripButton();
		this.m_MenuItem_SaveFile_Small = new System.Windows.Forms.ToolStripButton();
		this.m_ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		this.m_DropDown_Channel = new System.Windows.Forms.ToolStripDropDownButton();
		this.m_MenuItem_AddChannel_Small = new System.Windows.Forms.ToolStripMenuItem();
		this.m_MenuItem_RemoveChannel_Small = new System.Windows.Forms.ToolStripMenuItem();
		this.m_DropDown_Item = new System.Windows.Forms.ToolStripDropDownButton();
		this.m_MenuItem_AddItem_Small = new System.Windows.Forms.ToolStripMenuItem();
		this.m_MenuItem_DuplicateItem_Small = new System.Windows.Forms.ToolStripMenuItem();
		this.m_MenuItem_RemoveItem_Small = new System.Windows.Forms.ToolStripMenuItem();
		this.m_ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
		this.m_MenuItem_MoveItemUp_Small = new System.Windows.Forms.ToolStripMenuItem();
		this.m_MenuItem_MoveItemDown_Small = new System.Windows.Forms.ToolStripMenuItem();
		this.m_MainMenu.SuspendLayout();
		this.m_StatusBar.SuspendLayout();
		this.m_ToolStrip.SuspendLayout();
		this.SuspendLayout();
		// 
		// m_MainMenu
		// 
		this.m_MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.m_MenuItem_File,
			this.m_MenuItem_RSS,
			this.m_MenuItem_Tools,
			this.m_MenuItem_Help});
		this.m_MainMenu.Location = new System.Drawing.Point(0, 0);
		this.m_MainMenu.Name = ResourceStrings.Get(-1263244904);
		this.m_MainMenu.Padding = new System.Windows.Forms.Padding(1, 1, 0, 2);
		this.m_MainMenu.Size = new System.Drawing.Size(632, 24);
		this.m_MainMenu.TabIndex = 0;
		this.m_MainMenu.Text = ResourceStrings.Get(-1263244905);
		// 
		// m_MenuItem_File
		// 
		this.m_MenuItem_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.m_MenuItem_NewFile,
			this.m_MenuItem_OpenFile,
			this.m_MenuItem_RecentOpenFiles,
			this.m_MenuItem_FileSeparator1,
			this.m_MenuItem_SaveFile,
			this.m_MenuItem_SaveFileAs,
			this.m_MenuItem_FileSeparator2,
			this.m_MenuItem_ExitApp});
		this.m_MenuItem_File.Name = ResourceStrings.Get(-1263244808);
		this.m_MenuItem_File.Size = new System.Drawing.Size(35, 21);
		this.m_MenuItem_File.Text = ResourceStrings.Get(-1263244809);
		// 
		// m_MenuItem_NewFile
		// 
		this.m_MenuItem_NewFile.Name = ResourceStrings.Get(-1263244830);
		this.m_MenuItem_NewFile.Size = new System.Drawing.Size(148, 22);
		this.m_MenuItem_NewFile.Text = ResourceStrings.Get(-1263244844);
		// 
		// m_MenuItem_OpenFile
		// 
		this.m_MenuItem_OpenFile.Name = ResourceStrings.Get(-1263244850);
		this.m_MenuItem_OpenFile.Size = new System.Drawing.Size(148, 22);
		this.m_MenuItem_OpenFile.Text = ResourceStrings.Get(-1263245007);
		// 
		// m_MenuItem_RecentOpenFiles
		// 
		this.m_MenuItem_RecentOpenFiles.Name = ResourceStrings.Get(-1263245009);
		this.m_MenuItem_RecentOpenFiles.Size = new System.Drawing.Size(148, 22);
		this.m_MenuItem_RecentOpenFiles.Text = ResourceStrings.Get(-1263245048);
		// 
		// m_MenuItem_FileSeparator1
		// 
		this.m_MenuItem_FileSeparator1.Name = ResourceStrings.Get(-1263244934);
		this.m_MenuItem_FileSeparator1.Size = new System.Drawing.Size(145, 6);
		// 
		// m_MenuItem_SaveFile
		// 
		this.m_MenuItem_SaveFile.Name = ResourceStrings.Get(-1263244957);
		this.m_MenuItem_SaveFile.Size = new System.Drawing.Size(148, 22);
		this.m_MenuItem_SaveFile.Text = ResourceStrings.Get(-1263244970);
		// 
		// m_MenuItem_SaveFileAs
		// 
		this.m_MenuItem_SaveFileAs.Name = ResourceStrings.Get(-1263244991);
		this.m_MenuItem_SaveFileAs.Size = new System.Drawing.Size(148, 22);
		this.m_MenuItem_SaveFileAs.Text = ResourceStrings.Get(-1263243594);
		// 
		// m_MenuItem_FileSeparator2
		// 
		this.m_MenuItem_FileSeparator2.Name = ResourceStrings.Get(-1263243609);
		this.m_MenuItem_FileSeparator2.Size = new System.Drawing.Size(145, 6);
		// 
		// m_MenuItem_ExitApp
		// 
		this.m_MenuItem_ExitApp.Name = ResourceStrings.Get(-1263243648);
		this.m_MenuItem_ExitApp.Size = new System.Drawing.Size(148, 22);
		this.m_MenuItem_ExitApp.Text = ResourceStrings.Get(-1263243533);
		// 
		// m_MenuItem_RSS
		// 
		this.m_MenuItem_RSS.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.m_MenuItem_AddChannel,
			this.m_MenuItem_RemoveChannel,
			this.m_MenuItem_RSSSeparator1,
			this.m_MenuItem_AddItem,
			this.m_MenuItem_DuplicateItem,
			this.m_MenuItem_RemoveItem,
			this.m_MenuItem_RSSSeparator2,
			this.m_MenuItem_MoveItemUp,
			this.m_MenuItem_MoveItemDown});
		this.m_MenuItem_RSS.Name = ResourceStrings.Get(-1263243538);
		this.m_MenuItem_RSS.Size = new System.Drawing.Size(37, 21);
		this.m_MenuItem_RSS.Text = ResourceStrings.Get(-1263243555);
		// 
		// m_MenuItem_AddChannel
		// 
		this.m_MenuItem_AddChannel.Name = ResourceStrings.Get(-1263243576);
		this.m_MenuItem_AddChannel.Size = new System.Drawing.Size(256, 22);
		this.m_MenuItem_AddChannel.Text = ResourceStrings.Get(-1263243724);
		// 
		// m_MenuItem_RemoveChannel
		// 
		this.m_MenuItem_RemoveChannel.Name = ResourceStrings.Get(-1263243747);
		this.m_MenuItem_RemoveChannel.Size = new System.Drawing.Size(256, 22);
		this.m_MenuItem_RemoveChannel.Text = ResourceStrings.Get(-1263243655);
		// 
		// m_MenuItem_RSSSeparator1
		// 
		this.m_MenuItem_RSSSeparator1.Name = ResourceStrings.Get(-1263243674);
		this.m_MenuItem_RSSSeparator1.Size = new System.Drawing.Size(253, 6);
		// 
		// m_MenuItem_AddItem
		// 
		this.m_MenuItem_AddItem.Name = ResourceStrings.Get(-1263243697);
		this.m_MenuItem_AddItem.Size = new System.Drawing.Size(256, 22);
		this.m_MenuItem_AddItem.Text = ResourceStrings.Get(-1263243351);
		// 
		// m_MenuItem_DuplicateItem
		// 
		this.m_MenuItem_DuplicateItem.Name = ResourceStrings.Get(-1263243389);
		this.m_MenuItem_DuplicateItem.Size = new System.Drawing.Size(256, 22);
		this.m_MenuItem_DuplicateItem.Text = ResourceStrings.Get(-1263243296);
		// 
		// m_MenuItem_RemoveItem
		// 
		this.m_MenuItem_RemoveItem.Name = ResourceStrings.Get(-1263243325);
		this.m_MenuItem_RemoveItem.Size = new System.Drawing.Size(256, 22);
		this.m_MenuItem_RemoveItem.Text = ResourceStrings.Get(-1263243475);
		// 
		// m_MenuItem_RSSSeparator2
		// 
		this.m_MenuItem_RSSSeparator2.Name = ResourceStrings.Get(-1263243512);
		this.m_MenuItem_RSSSeparator2.Size = new System.Drawing.Size(253, 6);
		// 
		// m_MenuItem_MoveItemUp
		// 
		this.m_MenuItem_MoveItemUp.Name = ResourceStrings.Get(-1263243407);
		this.m_MenuItem_MoveItemUp.Size = new System.Drawing.Size(256, 22);
		this.m_MenuItem_MoveItemUp.Text = ResourceStrings.Get(-1263243429);
		// 
		// m_MenuItem_MoveItemDown
		// 
		this.m_MenuItem_MoveItemDown.Name = ResourceStrings.Get(-1263243449);
		this.m_MenuItem_MoveItemDown.Size = new System.Drawing.Size(256, 22);
		this.m_MenuItem_MoveItemDown.Text = ResourceStrings.Get(-1263244125);
		// 
		// m_MenuItem_Tools
		// 
		this.m_MenuItem_Tools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.m_MenuItem_Options});
		this.m_MenuItem_Tools.Name = ResourceStrings.Get(-1263244159);
		this.m_MenuItem_Tools.Size = new System.Drawing.Size(44, 21);
		this.m_MenuItem_Tools.Text = ResourceStrings.Get(-1263244047);
		// 
		// m_MenuItem_Options
		// 
		this.m_MenuItem_Options.Name = ResourceStrings.Get(-1263244051);
		this.m_MenuItem_Options.Size = new System.Drawing.Size(134, 22);
		this.m_MenuItem_Options.Text = ResourceStrings.Get(-1263244076);
		// 
		// m_MenuItem_Help
		// 
		this.m_MenuItem_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.m_MenuItem_ShowAbout});
		this.m_MenuItem_Help.Name = ResourceStrings.Get(-1263244091);
		this.m_MenuItem_Help.Size = new System.Drawing.Size(40, 21);
		this.m_MenuItem_Help.Text = ResourceStrings.Get(-1263244236);
		// 
		// m_MenuItem_ShowAbout
		// 
		this.m_MenuItem_ShowAbout.Name = ResourceStrings.Get(-1263244241);
		this.m_MenuItem_ShowAbout.Size = new System.Drawing.Size(126, 22);
		this.m_MenuItem_ShowAbout.Text = ResourceStrings.Get(-1263244269);
		// 
		// m_StatusBar
		// 
		this.m_StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.m_StatusBar_Label_Bottom});
		this.m_StatusBar.Location = new System.Drawing.Point(0, 424);
		this.m_StatusBar.Name = ResourceStrings.Get(-1263244286);
		this.m_StatusBar.Size = new System.Drawing.Size(632, 22);
		this.m_StatusBar.TabIndex = 2;
		this.m_StatusBar.Text = ResourceStrings.Get(-1263244286);
		// 
		// m_StatusBar_Label_Bottom
		// 
		this.m_StatusBar_Label_Bottom.Name = ResourceStrings.Get(-1263244171);
		this.m_StatusBar_Label_Bottom.Size = new System.Drawing.Size(13, 17);
		this.m_StatusBar_Label_Bottom.Text = ResourceStrings.Get(-1263244198);
		// 
		// m_OpenFileDialog
		// 
		this.m_OpenFileDialog.Filter = ResourceStrings.Get(-1263244205);
		this.m_OpenFileDialog.Title = ResourceStrings.Get(-1263243859);
		// 
		// m_SaveFileDialog
		// 
		this.m_SaveFileDialog.DefaultExt = ResourceStrings.Get(-1263243876);
		this.m_SaveFileDialog.Filter = ResourceStrings.Get(-1263244205);
		this.m_SaveFileDialog.Title = ResourceStrings.Get(-1263243882);
		// 
		// m_RSSFiles
		// 
		this.m_RSSFiles.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_RSSFiles.SetDocument(null);
		this.m_RSSFiles.Location = new System.Drawing.Point(0, 49);
		this.m_RSSFiles.Name = ResourceStrings.Get(-1263243899);
		this.m_RSSFiles.Size = new System.Drawing.Size(632, 375);
		this.m_RSSFiles.TabIndex = 4;
		// 
		// m_ToolStrip
		// 
		this.m_ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		this.m_ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.m_MenuItem_NewFile_Small,
			this.m_MenuItem_OpenFile_Small,
			this.m_MenuItem_SaveFile_Small,
			this.m_ToolStripSeparator1,
			this.m_DropDown_Channel,
			this.m_DropDown_Item});
		this.m_ToolStrip.Location = new System.Drawing.Point(0, 24);
		this.m_ToolStrip.Name = ResourceStrings.Get(-1263243796);
		this.m_ToolStrip.Padding = new System.Windows.Forms.Padding(2, 0, 1, 0);
		this.m_ToolStrip.Size = new System.Drawing.Size(632, 25);
		this.m_ToolStrip.TabIndex = 1;
		this.m_ToolStrip.Text = ResourceStrings.Get(-1263243811);
		// 
		// m_MenuItem_NewFile_Small
		// 
		this.m_MenuItem_NewFile_Small.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
		this.m_MenuItem_NewFile_Small.Image = ImageResources.GetBitmapPrimary();
		this.m_MenuItem_NewFile_Small.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.m_MenuItem_NewFile_Small.Name = ResourceStrings.Get(-1263243832);
		this.m_MenuItem_NewFile_Small.Size = new System.Drawing.Size(23, 22);
		this.m_MenuItem_NewFile_Small.Text = string.Empty;
		this.m_MenuItem_NewFile_Small.ToolTipText = ResourceStrings.Get(-1263243972);
		// 
		// m_MenuItem_OpenFile_Small
		// 
		this.m_MenuItem_OpenFile_Small.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
		this.m_MenuItem_OpenFile_Small.Image = ImageResources.GetBitmapSecondary();
		this.m_MenuItem_OpenFile_Small.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.m_MenuItem_OpenFile_Small.Name = ResourceStrings.Get(-1263243994);
		this.m_MenuItem_OpenFile_Small.Size = new System.Drawing.Size(23, 22);
		this.m_MenuItem_OpenFile_Small.Text = string.Empty;
		this.m_MenuItem_OpenFile_Small.ToolTipText = ResourceStrings.Get(-1263244021);
		// 
		// m_MenuItem_SaveFile_Small
		// 
		this.m_MenuItem_SaveFile_Small.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
		this.m_MenuItem_SaveFile_Small.Image = ImageResources.GetBitmapTertiary();
		this.m_MenuItem_SaveFile_Small.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.m_MenuItem_SaveFile_Small.Name = ResourceStrings.Get(-1263243925);
		this.m_MenuItem_SaveFile_Small.Size = new System.Drawing.Size(23, 22);
		this.m_MenuItem_SaveFile_Small.Text = string.Empty;
		this.m_MenuItem_SaveFile_Small.ToolTipText = ResourceStrings.Get(-1263243952);
		// 
		// m_ToolStripSeparator1
		// 
		this.m_ToolStripSeparator1.Name = ResourceStrings.Get(-1263246660);
		this.m_ToolStripSeparator1.Size = new System.Drawing.Size(6, 25);
		// 
		// m_DropDown_Channel
		// 
		this.m_DropDown_Channel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.m_DropDown_Channel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.m_MenuItem_AddChannel_Small,
			this.m_MenuItem_RemoveChannel_Small});
		this.m_DropDown_Channel.Image = (System.Drawing.Image)resources.GetObject(ResourceStrings.Get(-1263246687));
		this.m_DropDown_Channel.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.m_DropDown_Channel.Name = ResourceStrings.Get(-1263246705);
		this.m_DropDown_Channel.Size = new System.Drawing.Size(59, 22);
		this.m_DropDown_Channel.Text = ResourceStrings.Get(-1263246601);
		this.m_DropDown_Channel.ToolTipText = ResourceStrings.Get(-1263246619);
		// 
		// m_MenuItem_AddChannel_Small
		// 
		this.m_MenuItem_AddChannel_Small.Name = ResourceStrings.Get(-1263246651);
		this.m_MenuItem_AddChannel_Small.Size = new System.Drawing.Size(194, 22);
		this.m_MenuItem_AddChannel_Small.Text = ResourceStrings.Get(-1263243724);
		// 
		// m_MenuItem_RemoveChannel_Small
		// 
		this.m_MenuItem_RemoveChannel_Small.Name = ResourceStrings.Get(-1263246813);
		this.m_MenuItem_RemoveChannel_Small.Size = new System.Drawing.Size(194, 22);
		this.m_MenuItem_RemoveChannel_Small.Text = ResourceStrings.Get(-1263243655);
		// 
		// m_DropDown_Item
		// 
		this.m_DropDown_Item.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.m_DropDown_Item.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.m_MenuItem_AddItem_Small,
			this.m_MenuItem_DuplicateItem_Small,
			this.m_MenuItem_RemoveItem_Small,
			this.m_ToolStripSeparator2,
			this.m_MenuItem_MoveItemUp_Small,
			this.m_MenuItem_MoveItemDown_Small});
		this.m_DropDown_Item.Image = (System.Drawing.Image)resources.GetObject(ResourceStrings.Get(-1263246847));
		this.m_DropDown_Item.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.m_DropDown_Item.Name = ResourceStrings.Get(-1263246739);
		this.m_DropDown_Item.Size = new System.Drawing.Size(45, 22);
		this.m_DropDown_Item.Text = ResourceStrings.Get(-1263246765);
		this.m_DropDown_Item.ToolTipText = ResourceStrings.Get(-1263246769);
		// 
		// m_MenuItem_AddItem_Small
		// 
		this.m_MenuItem_AddItem_Small.Name = ResourceStrings.Get(-1263246428);
		this.m_MenuItem_AddItem_Small.Size = new System.Drawing.Size(252, 22);
		this.m_MenuItem_AddItem_Small.Text = ResourceStrings.Get(-1263246464);
		// 
		// m_MenuItem_DuplicateItem_Small
		// 
		this.m_MenuItem_DuplicateItem_Small.Name = ResourceStrings.Get(-1263246375);
		this.m_MenuItem_DuplicateItem_Small.Size = new System.Drawing.Size(252, 22);
		this.m_MenuItem_DuplicateItem_Small.Text = ResourceStrings.Get(-1263246536);
		// 
		// m_MenuItem_RemoveItem_Small
		// 
		this.m_MenuItem_RemoveItem_Small.Name = ResourceStrings.Get(-1263246566);
		this.m_MenuItem_RemoveItem_Small.Size = new System.Drawing.Size(252, 22);
		this.m_MenuItem_RemoveItem_Small.Text = ResourceStrings.Get(-1263243475);
		// 
		// m_ToolStripSeparator2
		// 
		this.m_ToolStripSeparator2.Name = ResourceStrings.Get(-1263246586);
		this.m_ToolStripSeparator2.Size = new System.Drawing.Size(249, 6);
		// 
		// m_MenuItem_MoveItemUp_Small
		// 
		this.m_MenuItem_MoveItemUp_Small.Name = ResourceStrings.Get(-1263246490);
		this.m_MenuItem_MoveItemUp_Small.Size = new System.Drawing.Size(252, 22);
		this.m_MenuItem_MoveItemUp_Small.Text = ResourceStrings.Get(-1263243429);
		// 
		// m_MenuItem_MoveItemDown_Small
		// 
		this.m_MenuItem_MoveItemDown_Small.Name = ResourceStrings.Get(-1263246526);
		this.m_MenuItem_MoveItemDown_Small.Size = new System.Drawing.Size(252, 22);
		this.m_MenuItem_MoveItemDown_Small.Text = ResourceStrings.Get(-1263244125);
		// 
		// MainForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(632, 446);
		this.Controls.Add(this.m_RSSFiles);
		this.Controls.Add(this.m_StatusBar);
		this.Controls.Add(this.m_ToolStrip);
		this.Controls.Add(this.m_MainMenu);
		this.Icon = (System.Drawing.Icon)resources.GetObject(ResourceStrings.Get(-1263247200));
		this.MainMenuStrip = this.m_MainMenu;
		this.MinimumSize = new System.Drawing.Size(400, 300);
		this.Name = ResourceStrings.Get(-1263247215);
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = ResourceStrings.Get(-1263247228);
		this.m_MainMenu.ResumeLayout(false);
		this.m_MainMenu.PerformLayout();
		this.m_StatusBar.ResumeLayout(false);
		this.m_StatusBar.PerformLayout();
		this.m_ToolStrip.ResumeLayout(false);
		this.m_ToolStrip.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	/// <summary>
	/// When the form has been loaded
	/// </summary>
	/// <param name="e"></param>
	protected override void OnLoad(System.EventArgs e)
	{
		// call base
		base.OnLoad(e);

		// attach the document to the view
		m_RSSFiles.SetDocument(m_RSSData);

		// setup recent used file lists
		UpdateRecentFileOpenList();
		// When the setting asks for it, the last file is loaded silently, so a missing or
		// unreadable file shows no error box and falls back to a new document.
		if (AppSettings.GetInstance().StartupOpenLastFile())
		{
			if (!OpenFile_LoadFile(AppSettings.GetInstance().GetLastOpenedFile(), true))
			{
				// could not load the last file, default to empty
				m_MenuItem_SaveLoad_NewFile_Click(null, null);
			}
		}
		else
		{
			// Otherwise the form starts with a fresh document holding one channel and one item.
			m_MenuItem_SaveLoad_NewFile_Click(null, null);
		}

		return;
	}

	/// <summary>
	/// before closing the window
	/// </summary>
	/// <param name="e"></param>
	protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
	{
		// check for save
		OnMenuClick_Close();

		// store the last opened file
		AppSettings.GetInstance().StoreLastOpenedFile(m_RSSData.Filename());

		// base call
		base.OnClosing(e);

		// The save check ran before the file name was recorded, so a name chosen in a save dialog
		// during closing is the one stored as the last opened file.
		return;
	}

	/// <summary>
	/// when the language updates
	/// </summary>
	public void ApplyLocalizedText()
	{
		// update all the control strings
		SuspendLayout();
		// A failure while translating stops the remaining assignments in this block but is
		// swallowed, so the view below is still updated and layout still resumes.
		try
		{
			Localizer loc = Localizer.Instance;
			// In many of these lines the second argument of Translate is the same resource string
			// the designer assigned to that control.
			m_MenuItem_File.Text = loc.Translate(ResourceStrings.Get(-1263247135), ResourceStrings.Get(-1263244809));
			m_MenuItem_NewFile.Text = loc.Translate(ResourceStrings.Get(-1263247303), ResourceStrings.Get(-1263244844));
			m_MenuItem_OpenFile.Text = loc.Translate(ResourceStrings.Get(-1263247329), ResourceStrings.Get(-1263245007));
			m_MenuItem_RecentOpenFiles.Text = loc.Translate(ResourceStrings.Get(-1263247242), ResourceStrings.Get(-1263247293));
			m_MenuItem_SaveFile.Text = loc.Translate(ResourceStrings.Get(-1263246923), ResourceStrings.Get(-1263244970));
			m_MenuItem_SaveFileAs.Text = loc.Translate(ResourceStrings.Get(-1263246964), ResourceStrings.Get(-1263246875));
			m_MenuItem_ExitApp.Text = loc.Translate(ResourceStrings.Get(-1263246890), ResourceStrings.Get(-1263243533));
			m_MenuItem_RSS.Text = loc.Translate(ResourceStrings.Get(-1263247059), ResourceStrings.Get(-1263243555));
			m_MenuItem_AddChannel.Text = loc.Translate(ResourceStrings.Get(-1263247099), ResourceStrings.Get(-1263243724));
			m_MenuItem_RemoveChannel.Text = loc.Translate(ResourceStrings.Get(-1263247019), ResourceStrings.Get(-1263245659));
			m_MenuItem_AddItem.Text = loc.Translate(ResourceStrings.Get(-1263245691), ResourceStrings.Get(-1263245613));
			m_MenuItem_DuplicateItem.Text = loc.Translate(ResourceStrings.Get(-1263245777), ResourceStrings.Get(-1263245712));
			m_MenuItem_RemoveItem.Text = loc.Translate(ResourceStrings.Get(-1263245739), ResourceStrings.Get(-1263245405));
			m_MenuItem_MoveItemUp.Text = loc.Translate(ResourceStrings.Get(-1263245437), ResourceStrings.Get(-1263245359));
			m_MenuItem_MoveItemDown.Text = loc.Translate(ResourceStrings.Get(-1263245505), ResourceStrings.Get(-1263245553));
			m_MenuItem_Tools.Text = loc.Translate(ResourceStrings.Get(-1263245457), ResourceStrings.Get(-1263244047));
			m_MenuItem_Options.Text = loc.Translate(ResourceStrings.Get(-1263246152), ResourceStrings.Get(-1263244076));
			m_MenuItem_Help.Text = loc.Translate(ResourceStrings.Get(-1263246189), ResourceStrings.Get(-1263244236));
			m_MenuItem_ShowAbout.Text = loc.Translate(ResourceStrings.Get(-1263246101), ResourceStrings.Get(-1263244269));
			m_OpenFileDialog.Title = loc.Translate(ResourceStrings.Get(-1263246141), ResourceStrings.Get(-1263243859));
			m_SaveFileDialog.Title = loc.Translate(ResourceStrings.Get(-1263246298), ResourceStrings.Get(-1263243882));
			// The toolbar buttons get an empty second argument for Text, matching the empty text
			// the designer set, while their tooltips carry the description.
			m_MenuItem_NewFile_Small.Text = loc.Translate(ResourceStrings.Get(-1263246215), string.Empty);
			m_MenuItem_NewFile_Small.ToolTipText = loc.Translate(ResourceStrings.Get(-1263246255), ResourceStrings.Get(-1263243972));
			m_MenuItem_OpenFile_Small.Text = loc.Translate(ResourceStrings.Get(-1263245897), string.Empty);
			m_MenuItem_OpenFile_Small.ToolTipText = loc.Translate(ResourceStrings.Get(-1263245952), ResourceStrings.Get(-1263244021));
			m_MenuItem_SaveFile_Small.Text = loc.Translate(ResourceStrings.Get(-1263245849), string.Empty);
			m_MenuItem_SaveFile_Small.ToolTipText = loc.Translate(ResourceStrings.Get(-1263246032), ResourceStrings.Get(-1263243952));
			m_DropDown_Channel.Text = loc.Translate(ResourceStrings.Get(-1263246057), ResourceStrings.Get(-1263246601));
			m_DropDown_Channel.ToolTipText = loc.Translate(ResourceStrings.Get(-1263245981), ResourceStrings.Get(-1263246619));
			// Copies the main-menu text that was just translated, so these lines must stay after
			// the main-menu assignments above.
			m_MenuItem_AddChannel_Small.Text = m_MenuItem_AddChannel.Text;
			m_MenuItem_RemoveChannel_Small.Text = m_MenuItem_RemoveChannel.Text;
			m_DropDown_Item.Text = loc.Translate(ResourceStrings.Get(-1263240515), ResourceStrings.Get(-1263240553));
			m_DropDown_Item.ToolTipText = loc.Translate(ResourceStrings.Get(-1263240570), ResourceStrings.Get(-1263240482));
			// As with the channel entries, the item drop-down reuses the main RSS menu texts
			// instead of translating them again.
			m_MenuItem_AddItem_Small.Text = m_MenuItem_AddItem.Text;
			m_MenuItem_DuplicateItem_Small.Text = m_MenuItem_DuplicateItem.Text;
			m_MenuItem_RemoveItem_Small.Text = m_MenuItem_RemoveItem.Text;
			m_MenuItem_MoveItemUp_Small.Text = m_MenuItem_MoveItemUp.Text;
			m_MenuItem_MoveItemDown_Small.Text = m_MenuItem_MoveItemDown.Text;
		}
		catch
		{
			// just eat it
		}

		// update all child controls
		m_RSSFiles.ApplyLocalizedText();

		// resume
		ResumeLayout();

		return;
	}

	/// <summary>
	/// when main menu -> save as is clicked
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void m_MenuItem_SaveLoad_SaveFileAs_Click(object sender, System.EventArgs e)
	{
		// Cancelling leaves the document and its file name unchanged.
		if (m_SaveFileDialog.ShowDialog() != DialogResult.OK) return;
		m_RSSData.Filename(m_SaveFileDialog.FileName);
		// With the file name now set, the save handler skips its own dialog and stores straight
		// away.
		m_MenuItem_SaveLoad_SaveFile_Click(sender, e);
		return;
	}
	/// <summary>
	/// when main menu -> file -> exit is clicked
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void m_MenuItem_SaveLoad_Close_Click(object sender, System.EventArgs e)
	{
		// close app
		Close();
		// Closing the form raises OnClosing, which runs the save check and records the last opened
		// file.
		return;
	}

	/// <summary>
	/// menu show options
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void m_MenuItem_Tools_Options_Click(object sender, EventArgs e)
	{
		OptionsForm of = new OptionsForm();
		of.ShowDialog();
		return;
	}

	/// <summary>
	/// when main menu -> about is clicked
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void m_MenuItem_Help_About_Click(object sender, System.EventArgs e)
	{
		AboutForm aa = new AboutForm();
		aa.ShowDialog();
		return;
	}

	/// <summary>
	/// when main menu -> new file is clicked
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void m_MenuItem_SaveLoad_NewFile_Click(object sender, System.EventArgs e)
	{
		// save and close
		OnMenuClick_Close();

		// clear RSS
		m_RSSData.Clear();

		// start with a channel and an item
		m_RSSFiles.OnMenuClick_AddChannel(null, null);
		// These are called directly, not from a click, so sender and args are null.
		m_RSSFiles.OnMenuClick_AddItem(null, null);
		// Reload shows the starter channel and item; the document is then marked clean, so this
		// starter content alone never triggers a save on close.
		m_RSSFiles.Reload();

		// update status
		m_StatusBar_Label_Bottom.Text = Localizer.Instance.Translate(ResourceStrings.Get(-1263240650), ResourceStrings.Get(-1263240693));

		// mark as unchanged
		m_RSSData.Dirty(false);

		return;
	}

	/// <summary>
	/// when the main menu -> open is clicked
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void m_MenuItem_SaveLoad_OpenFile_Click(object sender, System.EventArgs e)
	{
		// close current file
		OnMenuClick_Close();

		// get file
		if (m_OpenFileDialog.ShowDialog() != DialogResult.OK) return;
		// The dialog runs after the close check, so cancelling it keeps the current document; the
		// document is cleared only once a file has been chosen.
		m_RSSData.Clear();

		// attempt to load file
		if (OpenFile_LoadFile(m_OpenFileDialog.FileName, false))
		{
			// Only successful loads enter the recent list; on failure the view is reloaded to show
			// the now empty document.
			AddFileToRecentOpenList(m_OpenFileDialog.FileName);
		}
		else
		{
			// show the cleared file
			m_RSSFiles.Reload();
		}

		return;
	}

	/// <summary>
	/// save menu click
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void m_MenuItem_SaveLoad_SaveFile_Click(object sender, EventArgs e)
	{
		// no filename, show dialog
		if (m_RSSData.Filename().Length < 1)
		{
			// With no file name yet, save behaves like save-as; cancelling returns without storing
			// anything.
			if (m_SaveFileDialog.ShowDialog() != DialogResult.OK) return;
			m_RSSData.Filename(m_SaveFileDialog.FileName);
		}

		// store
		if (!m_RSSData.Store(m_RSSData.Filename()))
		{
			// On a failed store an error box is shown and the recent list is left untouched.
			String t = Localizer.Instance.Translate(ResourceStrings.Get(-1263240578), ResourceStrings.Get(-1263240620));
			String m = Localizer.Instance.Translate(ResourceStrings.Get(-1263240273), ResourceStrings.Get(-1263244634));
			MessageBox.Show(t, m, MessageBoxButtons.OK, MessageBoxIcon.Error);
			return;
		}

		// add to the recent list
		AddFileToRecentOpenList(m_RSSData.Filename());

		return;
	}

	/// <summary>
	/// before closing -> save if changed and allowed by the settings
	/// </summary>
	private void OnMenuClick_Close()
	{
		// determine if SAVED state
		if (m_RSSData == null) return;

		// ask about save
		if (!m_RSSData.IsDirty()) return;
		// Saving happens without asking the user, and only when the document has changes and the
		// save-on-close setting is on; in every other case this returns without saving.
		if (!AppSettings.GetInstance().SaveOnClose()) return;
		// With no file name this still shows the save dialog, and cancelling it skips the save.
		m_MenuItem_SaveLoad_SaveFile_Click(null, null);

		return;
	}

	/// <summary>
	/// Attempt to open the specified file, return true/false if successful
	/// will also RELIST
	/// </summary>
	/// <param name="sNewFile"></param>
	/// <param name="bSilent"></param>
	/// <returns></returns>
	private Boolean OpenFile_LoadFile(String sNewFile, Boolean bSilent)
	{
		// load file
		if (!m_RSSData.Load(sNewFile))
		{
			// silent open options (all apps should have these)
			if (!bSilent)
			{
				// The error box appears only for loads the user started; the startup load passes
				// bSilent as true.
				String t = Localizer.Instance.Translate(ResourceStrings.Get(-1263240309), ResourceStrings.Get(-1263240223));
				String m = Localizer.Instance.Translate(ResourceStrings.Get(-1263240273), ResourceStrings.Get(-1263244634));
				MessageBox.Show(t, m, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// On failure the view is not reloaded here; each caller decides what to show next.
			return false;
		}

		// default things and update
		m_RSSFiles.Reload();
		// The view reload, status text and clean mark happen only after a successful load.
		m_StatusBar_Label_Bottom.Text = m_RSSData.Filename();
		m_RSSData.Dirty(false);

		return true;
	}

	/// <summary>
	/// event for click on a recent menu item
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void OnMenuClick_RecentMenuItem(Object sender, EventArgs e)
	{
		// Only senders of exactly type ToolStripMenuItem are accepted; a subclass fails the type
		// equality check.
		if (sender == null) return;
		if (sender.GetType() != typeof(ToolStripMenuItem)) return;
		ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
		// The Tag holds the path placed there by UpdateRecentFileOpenList.
		if (tsmi.Tag == null || tsmi.Tag.GetType() != typeof(String)) return;
		OnMenuClick_Close();
		// The load is not silent, so a file that is gone or unreadable when clicked shows an error
		// box.
		OpenFile_LoadFile(tsmi.Tag as String, false);
		return;
	}


	#region INTERFACE_FOR_RECENT_OPEN_FILE_LIST
	/// <summary>
	/// clear the recent files list
	/// </summary>
	private void ClearRecentFileOpenList()
	{
		// iterate of child MI and remove event, then clear
		for (int i = 0; i < this.m_MenuItem_RecentOpenFiles.DropDownItems.Count; i++)
		{
			// Each handler is detached before clearing so the removed items no longer reference
			// this form; removal works with a new delegate because delegates compare equal by
			// target and method.
			this.m_MenuItem_RecentOpenFiles.DropDownItems[i].Click -= new System.EventHandler(this.OnMenuClick_RecentMenuItem);
		}
		this.m_MenuItem_RecentOpenFiles.DropDownItems.Clear();
		return;
	}

	/// <summary>
	/// set the update recent file open list
	/// </summary>
	private void UpdateRecentFileOpenList()
	{
		// clear
		ClearRecentFileOpenList();

		// check that root is available
		AppSettings asRoot = AppSettings.GetInstance().GetSection(ResourceStrings.Get(-1263240386));
		// A missing section or element means there are no recent files, and the submenu stays
		// empty.
		if (asRoot == null || asRoot.GetElement() == null)
		{
			// empty
			return;
		}

		// iterate of the child nodes, add to form as MI
		int iCount = Math.Min(20, asRoot.GetElement().ChildNodes.Count);
		// At most the first 20 stored entries are read, and empty or missing files are skipped, so
		// the submenu can hold fewer than 20 entries.
		for (int i = 0; i < iCount; i++)
		{
			// get item data
			String sFile = asRoot.GetElement().ChildNodes[i].InnerText;
			if (sFile == null || sFile.Length < 1) continue;
			// An exception for one entry is swallowed, so the loop moves on to the next entry.
			try
			{
				// do not perform add if the file does not exist
				if (!System.IO.File.Exists(sFile)) continue;

				// create and add
				ToolStripMenuItem tsmi = new ToolStripMenuItem(sFile);
				tsmi.Tag = sFile;
				// Inserting each entry at index 0 reverses the stored order: entries stored as A,
				// B, C appear in the menu as C, B, A.
				tsmi.Click += new System.EventHandler(this.OnMenuClick_RecentMenuItem);

				// add
				this.m_MenuItem_RecentOpenFiles.DropDownItems.Insert(0, tsmi);
			}
			catch
			{
				// just eat it
			}
		}
		return;
	}

	/// <summary>
	/// add a file to the open
	/// </summary>
	/// <param name="sNewFile"></param>
	private void AddFileToRecentOpenList(String sNewFile)
	{
		// check that root is available
		AppSettings asRoot = AppSettings.GetInstance().GetSection(ResourceStrings.Get(-1263240386));
		if (asRoot == null || asRoot.GetElement() == null)
		{
			// empty
			return;
		}

		// remove, store, refresh
		RemoveFileFromRecentOpenList(sNewFile);
		// Erasing any earlier copy first keeps a path from being stored twice; the submenu is then
		// rebuilt from the updated section.
		asRoot.StoreChild(ResourceStrings.Get(-1263240405), sNewFile);
		UpdateRecentFileOpenList();

		return;
	}

	/// <summary>
	/// removes a file from the recent list
	/// </summary>
	/// <param name="sNewFile"></param>
	private void RemoveFileFromRecentOpenList(String sNewFile)
	{
		// check that root is available
		AppSettings asRoot = AppSettings.GetInstance().GetSection(ResourceStrings.Get(-1263240386));
		if (asRoot == null || asRoot.GetElement() == null)
		{
			// empty
			return;
		}

		// iterate of the child nodes, find the matching file
		int iCount = asRoot.GetElement().ChildNodes.Count;
		for (int i = 0; i < iCount; i++)
		{
			// get item data
			String sFile = asRoot.GetElement().ChildNodes[i].InnerText;
			if (sFile == null || sFile.Length < 1) continue;
			// Paths are compared without regard to case, so A.XML and a.xml count as the same
			// file.
			if (sFile.ToLower() != sNewFile.ToLower()) continue;

			// found it, erase it
			asRoot.EraseChild(i);
			// Only the first match is erased, and returning at once avoids reading ChildNodes with
			// a count taken before the erase.
			return;
		}
		return;
	}
	#endregion
}
