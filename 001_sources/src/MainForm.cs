/*
 * Main window that shows a tree of bookmark groups and their items on the left and tabbed pages on
 * the right. The right side has one reusable text page for the selected feed or group, plus
 * browser pages opened for links, URLs or HTML. Edits are not applied at once: OnDataChanged only
 * sets the reloadPending or refreshPending flag, and a 250 ms timer later reloads or refreshes the
 * tree and the text page. The constructor restores the tree and window placement from a config
 * section, and OnLoad offers default feeds when the tree is empty. OnClosing writes the tree back
 * as XML and deletes cache files that no entry refers to.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using System;
using System.ComponentModel;
using System.Collections.Generic;

/// <summary>
/// Each page and its tab point at each other through their Tag properties, and most handlers
/// resolve one from the other by exact type checks. Changing what goes into a Tag therefore affects
/// tab selection, closing and the tab list menu.
/// </summary>
public sealed class MainForm : Form, IBrowserView
{
    /// <summary>
    /// Its root gets the bookmark tree as a subgroup in OnLoad, and AddToRecent inserts clicked
    /// feeds at the front of the root's items.
    /// </summary>
    private SessionState session = new SessionState();
    /// <summary>
    /// Root of the user's tree. LoadSettings reads it from a config section, SaveSettings writes it
    /// back as XML, and CleanCache uses its entries to decide which cache files to keep.
    /// </summary>
    private Bookmark bookmarks = new Bookmark();
    /// <summary>
    /// Stays null until the constructor creates it, so WndProc checks for null on messages that
    /// arrive during construction.
    /// </summary>
    private TrayIconController trayIcon = null;
    /// <summary>
    /// Pages in the right-hand panel: the single text page is inserted at index 0, and browser
    /// pages are appended.
    /// </summary>
    private List<Control> pages = new List<Control>();
    /// <summary>
    /// Set by OnDataChanged and consumed by OnTimerTick, which then rehooks item events, reloads
    /// the tree and reloads the text page.
    /// </summary>
    private bool reloadPending = false;
    /// <summary>
    /// Lighter request: on the next tick only RefreshView runs on the tree and text page. A pending
    /// reload clears it.
    /// </summary>
    private bool refreshPending = false;
    /// <summary>
    /// Owns the timer and both context menus created in InitializeComponent.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private StatusBar statusBar;
    private ToolStripStatusLabel statusLabel;
    /// <summary>
    /// Enabled at 250 ms in InitializeComponent, so pending changes are applied at most about a
    /// quarter second later.
    /// </summary>
    private Timer timer;
    private ContextMenu tabListMenu;
    private MenuBar menuBar;
    private ToolStripMenuItem fileMenuItem;
    private ToolStripMenuItem feedMenuItem;
    private ToolStripMenuItem addFeedMenuItem;
    private ToolStripMenuItem removeFeedMenuItem;
    private ToolStripMenuItem addGroupMenuItem;
    private ToolStripMenuItem opmlMenuItem;
    private ToolStripMenuItem editMenuItem;
    private ToolStripMenuItem exitMenuItem;
    private ToolStripMenuItem toolsMenuItem;
    private ToolStripMenuItem settingsMenuItem;
    private ToolStripMenuItem helpMenuItem;
    private ToolStripMenuItem aboutMenuItem;
    private SplitPane splitPane;
    private ItemTree itemTree;
    private ToolBar toolBar;
    private ToolStripButton addFeedButton;
    private ToolStripButton removeFeedButton;
    private ToolStripSeparator toolSeparator1;
    private ToolStripButton minimizeToTrayButton;
    /// <summary>
    /// Every page is docked to fill this panel, so the visible page is the one last brought to
    /// front by OnTabClick.
    /// </summary>
    private Panel pagePanel;
    /// <summary>
    /// Holds the page tabs, the close and list buttons, and a new-tab item that InsertTab creates
    /// on first use.
    /// </summary>
    private TabStrip tabStrip;
    private ToolStripButton closeTabButton;
    private ToolStripButton tabListButton;
    private ToolStripSeparator fileSeparator1;
    private ToolStripSeparator fileSeparator2;
    private ToolStripSeparator fileSeparator3;
    private ToolStripMenuItem importOpmlMenuItem;
    private ToolStripMenuItem defaultFeedsMenuItem;
    private ToolStripButton compactModeButton;
    private ToolStripSeparator toolSeparator2;
    private ToolStripButton refreshButton;
    private ContextMenu trayMenu;
    private ToolStripMenuItem trayRestoreMenuItem;
    private ToolStripSeparator traySeparator1;
    private ToolStripMenuItem trayUpdateMenuItem;
    private ToolStripSeparator traySeparator2;
    private ToolStripMenuItem trayExitMenuItem;
    private ToolStripMenuItem exportMenuItem;
    private ToolStripMenuItem exportGroupMenuItem;

    public MainForm()
    {
        // Must run first because it creates every control the handlers below are attached to.
        InitializeComponent();
        Icon = MediaResources.GetIconResource();

        this.timer.Tick += new EventHandler(this.OnTimerTick);

        this.compactModeButton.Click += new EventHandler(this.OnCompactModeClick);
        this.addFeedButton.Click += new EventHandler(this.OnAddFeedButtonClick);
        this.removeFeedButton.Click += new EventHandler(this.OnRemoveFeedButtonClick);
        this.refreshButton.Click += new EventHandler(this.OnRefreshButtonClick);
        this.minimizeToTrayButton.Click += new EventHandler(this.OnMinimizeToTrayClick);
        this.closeTabButton.Click += new EventHandler(this.OnCloseTabClick);
        this.tabListButton.Click += new EventHandler(this.OnTabListClick);

        this.addFeedMenuItem.Click += new EventHandler(this.OnAddFeedClick);
        this.removeFeedMenuItem.Click += new EventHandler(this.OnRemoveFeedClick);
        this.addGroupMenuItem.Click += new EventHandler(this.OnAddGroupClick);
        this.importOpmlMenuItem.Click += new EventHandler(this.OnImportOpmlClick);
        this.defaultFeedsMenuItem.Click += new EventHandler(this.OnDefaultFeedsClick);
        this.exportGroupMenuItem.Click += new EventHandler(this.OnExportClick);
        this.editMenuItem.Click += new EventHandler(this.OnEditClick);
        this.exitMenuItem.Click += new EventHandler(this.OnExitClick);
        this.settingsMenuItem.Click += new EventHandler(this.OnSettingsClick);
        this.aboutMenuItem.Click += new EventHandler(this.OnAboutClick);
        this.tabListMenu.ItemClicked += new ToolStripItemClickedEventHandler(this.OnTabMenuItemClicked);
        this.trayRestoreMenuItem.Click += new EventHandler(this.OnTrayRestoreClick);
        this.trayUpdateMenuItem.Click += new EventHandler(this.OnTrayUpdateClick);
        this.trayExitMenuItem.Click += new EventHandler(this.OnTrayExitClick);

        // Replaces the disabled, empty placeholder root that InitializeComponent gave the tree.
        this.itemTree.SetRoot(this.bookmarks);
        this.itemTree.AddItemSelected(new EventHandler(this.OnItemSelected));
        // Item clicks in the tree feed the session's recent list.
        this.itemTree.AddItemClick(new ItemTree.ItemClickHandler(this.AddToRecent));
        this.itemTree.AddDataChanged(new EventHandler(this.OnDataChanged));

        this.trayIcon = new TrayIconController(this, false, true, false, this.trayMenu);
        this.trayIcon.SetClickAction(1);
        this.trayIcon.SetDoubleClickAction(2);
        // The icon stays hidden here; LoadSettings later sets its visibility from the tray setting
        // in config.
        this.trayIcon.GetNotifyIcon().Visible = false;
        this.trayIcon.GetNotifyIcon().Text = this.Text;
        // Builds a 16x16 copy of the form icon for the notification area.
        this.trayIcon.GetNotifyIcon().Icon = new Icon(this.Icon, 16, 16);

        // Default label for the root group; ApplyLocalization later replaces it with a lookup that
        // uses this same text as its fallback.
        this.bookmarks.SetLabel(StringDecoder.DecodeString(-1458498791));

        // Runs after the tray icon exists, because it sets tray visibility. It ends with
        // OnDataChanged(true), so the first timer tick loads the tree view.
        this.LoadSettings();

        // Adds the form to the config manager's control list and refreshes that list.
        ConfigManager.Instance.GetControls().Add(this);
        ConfigManager.Instance.RefreshControls();
    }

    protected override void WndProc(ref System.Windows.Forms.Message m)
    {
        // Tray messages are only inspected while the tray option is on in config.
        if (this.trayIcon != null && ConfigProvider.GetInstance().GetUseTrayIcon())
        {
            // A true result means the controller consumed the message, so it is not passed on to
            // the base window procedure.
            if (this.trayIcon.ProcessMessage(ref m))
            {
                return;
            }
        }

        base.WndProc(ref m);
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        // Applies the compact or normal layout for the button state that LoadSettings restored,
        // with layout suspended so the pane and toolbar rearrange in one pass.
        this.SuspendLayout();
        this.OnCompactModeClick(this, null);
        this.ResumeLayout();

        // An empty tree, with no subgroups and no items, leads straight to the default feeds
        // dialog.
        if (this.bookmarks.GetSubgroups().Count < 1 && this.bookmarks.GetItems().Count < 1)
        {
            this.OnDefaultFeedsClick(this, null);
        }

        // Added to the session root only after any default feeds were merged in.
        this.session.GetRoot().GetSubgroups().Add(this.bookmarks);
        this.session.SetActive(true);

        // Rebuilds the tree immediately instead of waiting for the timer.
        this.itemTree.Reload();
    }

    protected override void OnClosing(CancelEventArgs e)
    {
        base.OnClosing(e);
        // Deactivates the session before persisting. SaveSettings serializes the tree before
        // ProcessEntries runs, and CleanCache runs last because it compares cache files against
        // the tree's entries.
        this.session.SetActive(false);

        this.SaveSettings();
        this.bookmarks.ProcessEntries();
        this.CleanCache();
    }

    /// <summary>
    /// Each text is looked up by key with a built-in fallback as the second argument. Several
    /// button texts fall back to an empty string, so those buttons show only their image unless the
    /// selected language supplies a text.
    /// </summary>
    public void ApplyLocalization()
    {
        this.SuspendLayout();
        // An exception anywhere in the outer try skips the remaining labels. ResumeLayout still
        // runs because it sits after the catch.
        try
        {
            ConfigManager lang = ConfigManager.Instance;

            this.bookmarks.SetLabel(lang.GetValueFromSelected(StringDecoder.DecodeString(-1458498765), StringDecoder.DecodeString(-1458498791)));

            this.fileMenuItem.Text = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458498620), StringDecoder.DecodeString(-1458498580));
            this.feedMenuItem.Text = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458498669), StringDecoder.DecodeString(-1458498649));
            this.addFeedMenuItem.Text = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458498643), StringDecoder.DecodeString(-1458498960));
            this.removeFeedMenuItem.Text = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458498974), StringDecoder.DecodeString(-1458499017));
            this.addGroupMenuItem.Text = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458499033), StringDecoder.DecodeString(-1458498868));
            this.opmlMenuItem.Text = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458498831), StringDecoder.DecodeString(-1458498944));
            this.importOpmlMenuItem.Text = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458498891), StringDecoder.DecodeString(-1458492093));
            this.defaultFeedsMenuItem.Text = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458492037), StringDecoder.DecodeString(-1458492107));
            this.exportMenuItem.Text = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458492116), StringDecoder.DecodeString(-1458491905));
            this.exportGroupMenuItem.Text = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458491936), StringDecoder.DecodeString(-1458491984));
            this.editMenuItem.Text = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458491990), StringDecoder.DecodeString(-1458492289));
            this.exitMenuItem.Text = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458492309), StringDecoder.DecodeString(-1458492366));
            this.toolsMenuItem.Text = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458492359), StringDecoder.DecodeString(-1458492210));
            this.settingsMenuItem.Text = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458492174), StringDecoder.DecodeString(-1458492263));
            this.helpMenuItem.Text = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458492234), StringDecoder.DecodeString(-1458491554));
            this.aboutMenuItem.Text = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458491579), StringDecoder.DecodeString(-1458491539));

            this.compactModeButton.Text = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458491620), string.Empty);
            this.compactModeButton.ToolTipText = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458491603), StringDecoder.DecodeString(-1458491396));
            this.addFeedButton.Text = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458491501), string.Empty);
            this.addFeedButton.ToolTipText = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458491481), StringDecoder.DecodeString(-1458491827));
            this.removeFeedButton.Text = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458491805), string.Empty);
            this.removeFeedButton.ToolTipText = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458491851), StringDecoder.DecodeString(-1458491687));
            this.refreshButton.Text = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458491663), string.Empty);
            this.refreshButton.ToolTipText = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458491775), StringDecoder.DecodeString(-1458493101));
            this.minimizeToTrayButton.Text = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458493072), StringDecoder.DecodeString(-1458493181));
            this.minimizeToTrayButton.ToolTipText = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458493148), StringDecoder.DecodeString(-1458492983));
            this.tabListButton.ToolTipText = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458493049), StringDecoder.DecodeString(-1458493011));
            this.closeTabButton.ToolTipText = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458493375), StringDecoder.DecodeString(-1458493335));
            this.trayRestoreMenuItem.Text = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458493425), StringDecoder.DecodeString(-1458493399));
            this.trayUpdateMenuItem.Text = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458493223), StringDecoder.DecodeString(-1458493201));
            this.trayExitMenuItem.Text = lang.GetValueFromSelected(StringDecoder.DecodeString(-1458493285), StringDecoder.DecodeString(-1458502735));
            this.itemTree.ApplyLocalization();

            // Each page has its own try, so one page that fails to localize does not stop the
            // rest.
            for (int c = 0; c < this.pages.Count; c++)
            {
                try
                {
                    if (this.pages[c] == null)
                    {
                        continue;
                    }
                    if (this.pages[c] is IBrowserView)
                    {
                        (this.pages[c] as IBrowserView).ApplyLocalization();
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

    /// <summary>
    /// Handles a reload first, then a refresh. Because a reload clears refreshPending, a tick that
    /// had both pending does only the full reload.
    /// </summary>
    private void OnTimerTick(object t, EventArgs e)
    {
        if (this.reloadPending)
        {
            this.reloadPending = false;
            this.refreshPending = false;
            // Detaching before attaching keeps one OnDataChanged subscription per item across
            // repeated reloads, while items added since the last tick get hooked.
            this.HookEvents(this.bookmarks, false);
            this.HookEvents(this.bookmarks, true);
            this.itemTree.Reload();

            for (int c = 0; c < this.pages.Count; c++)
            {
                // Only controls whose exact type is TextPage are reloaded; browser pages are left
                // alone.
                if (this.pages[c] != null && this.pages[c].GetType() == typeof(TextPage))
                {
                    TextPage textPage = this.pages[c] as TextPage;
                    textPage.Reload();
                }
            }
        }
        if (this.refreshPending)
        {
            this.refreshPending = false;
            this.itemTree.RefreshView();

            for (int c = 0; c < this.pages.Count; c++)
            {
                // Same exact-type filter as the reload loop; browser pages are not refreshed.
                if (this.pages[c] != null && this.pages[c].GetType() == typeof(TextPage))
                {
                    TextPage textPage = this.pages[c] as TextPage;
                    textPage.RefreshView();
                }
            }
        }
    }

    private void OnAddFeedClick(object t, EventArgs e)
    {
        this.itemTree.AddFeed();
    }

    private void OnRemoveFeedClick(object t, EventArgs e)
    {
        this.itemTree.RemoveFeed();
    }

    private void OnAddGroupClick(object t, EventArgs e)
    {
        this.itemTree.AddGroup();
    }

    private void OnEditClick(object t, EventArgs e)
    {
        this.itemTree.EditSelected();
    }

    /// <summary>
    /// Lets the user choose a file, select which entries to import, and merge them into the
    /// bookmark tree. A read error, a cancelled dialog or an empty selection each end the method
    /// without change.
    /// </summary>
    private void OnImportOpmlClick(object t, EventArgs e)
    {
        OpenFileDialog dialog = new OpenFileDialog();
        dialog.Title = ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458493274), StringDecoder.DecodeString(-1458492592));
        // File filter comes from StringDecoder; the export dialog uses a different filter key.
        dialog.Filter = StringDecoder.DecodeString(-1458492594);
        dialog.CheckFileExists = true;
        dialog.ShowReadOnly = false;
        dialog.Multiselect = false;

        if (dialog.ShowDialog() != DialogResult.OK)
        {
            return;
        }

        string text = string.Empty;
        try
        {
            // Any read error ends the import silently, without a message.
            text = File.ReadAllText(dialog.FileName);
        }
        catch
        {
            return;
        }

        // The dialog receives the whole file text and returns only the part the user picked, via
        // Selection().
        SelectionDialog selection = new SelectionDialog();
        selection.SetImportMode(true);
        selection.SetContent(text);
        if (selection.ShowDialog() != DialogResult.OK)
        {
            return;
        }

        if (string.IsNullOrEmpty(selection.Selection()))
        {
            return;
        }
        BookmarkReader reader = new BookmarkReader();

        // Parsed entries go into the existing bookmark tree; a false result leaves the view
        // untouched.
        if (!reader.LoadFromString(selection.Selection(), this.bookmarks))
        {
            return;
        }

        // Schedules a full reload on the next tick, which also hooks the new items.
        this.OnDataChanged(true, null);
    }

    private void OnDefaultFeedsClick(object t, EventArgs e)
    {
        // The form is made visible before the modal dialog. OnLoad calls this method when the tree
        // is empty.
        this.Visible = true;

        SelectionDialog selection = new SelectionDialog();
        selection.SetImportMode(true);
        // Same import flow as OnImportOpmlClick, but the content comes from an embedded resource
        // instead of a file.
        selection.SetContent(MediaResources.GetStringResource1());

        if (selection.ShowDialog() != DialogResult.OK)
        {
            return;
        }

        if (string.IsNullOrEmpty(selection.Selection()))
        {
            return;
        }
        BookmarkReader reader = new BookmarkReader();

        if (!reader.LoadFromString(selection.Selection(), this.bookmarks))
        {
            return;
        }

        this.OnDataChanged(true, null);
    }

    /// <summary>
    /// Exports only the group selected in the tree. Folder.LoadFrom builds the text, the user picks
    /// a part of it, then a save dialog chooses the target file.
    /// </summary>
    private void OnExportClick(object t, EventArgs e)
    {
        Bookmark group = this.itemTree.GetSelectedGroup();
        if (group == null)
        {
            return;
        }

        BookmarkReader.Folder folder = new BookmarkReader.Folder();
        if (!folder.LoadFrom(group))
        {
            return;
        }

        SelectionDialog selection = new SelectionDialog();
        // False puts the dialog in export mode, as opposed to the import mode used by the two
        // methods above.
        selection.SetImportMode(false);
        selection.SetContent(folder.GetText());

        this.Visible = true;

        if (selection.ShowDialog() != DialogResult.OK)
        {
            return;
        }

        if (string.IsNullOrEmpty(selection.Selection()))
        {
            return;
        }

        SaveFileDialog dialog = new SaveFileDialog();
        // Title key and fallback are the same ones the import dialog uses.
        dialog.Title = ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458493274), StringDecoder.DecodeString(-1458492592));
        dialog.Filter = StringDecoder.DecodeString(-1458492576);
        if (dialog.ShowDialog() != DialogResult.OK)
        {
            return;
        }

        BookmarkReader reader = new BookmarkReader();
        // A failed write is the only step in this method that reports to the user, through an
        // error box with the Hand icon.
        if (!reader.WriteTextFile(dialog.FileName, selection.Selection()))
        {
            string message = ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458492648), StringDecoder.DecodeString(-1458492637));
            string title = ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458492425), StringDecoder.DecodeString(-1458499718));
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    private void OnExitClick(object t, EventArgs e)
    {
        this.Close();
    }

    private void OnSettingsClick(object t, EventArgs e)
    {
        SettingsForm settings = new SettingsForm();
        settings.SetEnabled(true);
        settings.ShowDialog();

        // The assignment sets NotifyIcon.Visible and passes the same value to SetTrayEnabled, so
        // both follow the setting saved by the dialog.
        this.trayIcon.SetTrayEnabled(this.trayIcon.GetNotifyIcon().Visible = ConfigProvider.GetInstance().GetUseTrayIcon());
        // Settings may have changed how items are shown, so a full reload is scheduled.
        this.OnDataChanged(true, null);
    }

    private void OnAboutClick(object t, EventArgs e)
    {
        AboutDialog about = new AboutDialog();
        about.ShowDialog();
    }

    /// <summary>
    /// CheckOnClick has already flipped Checked before Click fires, so Checked is the new mode.
    /// OnLoad calls this method directly to apply the restored mode.
    /// </summary>
    private void OnCompactModeClick(object t, EventArgs e)
    {
        this.splitPane.SuspendLayout();
        this.toolBar.SuspendLayout();

        // Compact mode hides the tree, leaving only the toolbar in the left pane.
        this.itemTree.Visible = !this.compactModeButton.Checked;

        if (this.compactModeButton.Checked)
        {
            this.addFeedButton.DisplayStyle = this.removeFeedButton.DisplayStyle = this.refreshButton.DisplayStyle = this.minimizeToTrayButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        }
        else
        {
            this.addFeedButton.DisplayStyle = this.removeFeedButton.DisplayStyle = this.refreshButton.DisplayStyle = this.minimizeToTrayButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
        }

        this.toolSeparator1.Visible = !this.compactModeButton.Checked;
        this.addFeedButton.Visible = !this.compactModeButton.Checked;
        this.removeFeedButton.Visible = !this.compactModeButton.Checked;

        if (this.compactModeButton.Checked)
        {
            // Pins the left pane to the toolbar's height at that moment, for example 25 pixels in
            // the InitializeComponent layout. The toolbar then stacks vertically, so the pane is
            // just a narrow button column with a 1-pixel splitter.
            this.splitPane.Panel1MinSize = this.toolBar.Height;
            this.splitPane.SplitterWidth = 1;
            this.compactModeButton.Image = MediaResources.GetBitmapResource13() as Image;
            this.toolBar.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolBar.Padding = new Padding(1, 1, 0, 0);
        }
        else
        {
            // Normal mode needs at least 330 pixels for the tree, with a 4-pixel splitter.
            this.splitPane.Panel1MinSize = 330;
            this.splitPane.SplitterWidth = 4;
            this.compactModeButton.Image = MediaResources.GetBitmapResource12() as Image;
            this.toolBar.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolBar.Padding = new Padding(1, 0, 1, 0);
        }

        // The splitter is locked only in compact mode. In both modes the split snaps to the
        // minimum size just set, for example 330 in normal mode.
        this.splitPane.IsSplitterFixed = this.compactModeButton.Checked;
        this.splitPane.SplitterDistance = this.splitPane.Panel1MinSize;
        this.toolBar.ResumeLayout();
        this.splitPane.ResumeLayout();
    }

    private void OnAddFeedButtonClick(object t, EventArgs e)
    {
        this.OnAddFeedClick(t, e);
    }

    private void OnRemoveFeedButtonClick(object t, EventArgs e)
    {
        this.OnRemoveFeedClick(t, e);
    }

    private void OnRefreshButtonClick(object t, EventArgs e)
    {
        this.itemTree.UpdateFeeds();
    }

    private void OnMinimizeToTrayClick(object t, EventArgs e)
    {
        // Saved to config at once, not at close.
        ConfigProvider.GetInstance().SetCloseToTray(this.minimizeToTrayButton.Checked);
    }

    /// <summary>
    /// Returns the first page whose exact type is TextPage, together with the tab stored in its
    /// Tag. Because OnItemSelected reuses this page, there is at most one in the shown code.
    /// </summary>
    private bool FindTextPage(out TextPage page, out PageTab tab)
    {
        for (int c = 0; c < this.pages.Count; c++)
        {
            if (this.pages[c].GetType() == typeof(TextPage))
            {
                page = this.pages[c] as TextPage;
                tab = page.Tag as PageTab;
                return true;
            }
        }

        page = null;
        tab = null;
        return false;
    }

    /// <summary>
    /// Creates the text page and its tab linked through their Tags. On any exception both outs are
    /// null and the result is false. The tab gets no double-click handler, so the text page cannot
    /// be closed that way.
    /// </summary>
    private bool CreateTextPage(string text, out TextPage page, out PageTab tab)
    {
        try
        {
            page = new TextPage();
            tab = new PageTab();

            page.Location = new Point(0, 0);
            // Size is set from the panel before Dock takes over, so the first layout already fits
            // the panel.
            page.Size = new Size(this.pagePanel.ClientSize.Width, this.pagePanel.ClientSize.Height);
            page.Dock = DockStyle.Fill;
            page.Tag = tab;

            // Page requests from the text page come back to OpenPage, and link clicks to OpenUrl.
            page.AddPageRequested(new PageEventHandler(this.OpenPage));
            page.AddLinkClicked(new LinkClickedHandler(this.OpenUrl));
            page.AddStatusChanged(new EventHandler(this.OnTextPageStatusChanged));

            page.Text = text;
            tab.Text = text;
            tab.Width = 200;
            tab.Tag = page;
            tab.CheckOnClick = false;
            tab.Click += new EventHandler(this.OnTabClick);
        }
        catch
        {
            page = null;
            tab = null;
            return false;
        }

        return true;
    }

    /// <summary>
    /// Same Tag pairing as CreateTextPage, but for a browser page. Double-click on its tab closes
    /// it through OnTabDoubleClick.
    /// </summary>
    private bool CreateBrowserPage(string text, out BrowserControl item, out PageTab item2)
    {
        try
        {
            item = new BrowserControl();
            item2 = new PageTab();

            item.Location = new Point(0, 0);
            item.Size = new Size(this.pagePanel.ClientSize.Width, this.pagePanel.ClientSize.Height);
            item.Dock = DockStyle.Fill;
            item.Tag = item2;

            item.AddStatusChanged(new EventHandler(this.OnBrowserStatusChanged));
            item.AddTitleChanged(new EventHandler(this.OnBrowserTitleChanged));
            item.AddUrlRequested(new EventHandler(this.OnBrowserUrlRequested));

            // The page keeps up to 100 characters of the title and the tab up to 45.
            // OnTabListClick shows whichever of the two texts is longer.
            item.Text = FileHelper.TruncateTitle(text, 100);
            item2.Text = FileHelper.TruncateTitle(text, 45);
            item2.Width = 200;
            item2.Tag = item;
            item2.CheckOnClick = false;
            item2.DoubleClickEnabled = true;
            item2.Click += new EventHandler(this.OnTabClick);
            item2.DoubleClick += new EventHandler(this.OnTabDoubleClick);
        }
        catch
        {
            item = null;
            item2 = null;
            return false;
        }

        return true;
    }

    /// <summary>
    /// Either argument may be null; the missing one is found through the other's Tag, but only if
    /// that Tag has the exact expected type. Returns true once both are known, even if removing
    /// them throws, because exceptions in the removal are swallowed.
    /// </summary>
    private bool CloseBrowserPage(BrowserControl item, PageTab item2)
    {
        if (item == null && item2 == null)
        {
            return false;
        }

        if (item == null)
        {
            if (item2.Tag.GetType() != typeof(BrowserControl))
            {
                return false;
            }
            item = item2.Tag as BrowserControl;
        }

        if (item2 == null)
        {
            if (item.Tag.GetType() != typeof(PageTab))
            {
                return false;
            }
            item2 = item.Tag as PageTab;
        }

        if (item == null || item2 == null)
        {
            return false;
        }

        try
        {
            this.pagePanel.SuspendLayout();
            this.pagePanel.Controls.Remove(item);
            this.pages.Remove(item);
            this.tabStrip.Items.Remove(item2);

            // Selects the first strip item after a close, but only when it is a PageTab. With the
            // text page present it sits at index 0; otherwise index 0 is the close button and no
            // tab is selected.
            if (this.tabStrip.Items.Count > 0 && this.tabStrip.Items[0].GetType() == typeof(PageTab))
            {
                this.tabStrip.SetSelectedTab(this.tabStrip.Items[0] as PageTab);
                this.tabStrip.Items[0].PerformClick();
            }

            this.pagePanel.ResumeLayout();
        }
        catch
        {
        }

        return true;
    }

    /// <summary>
    /// Menu items built by OnTabListClick carry their PageTab in Tag. PerformClick runs OnTabClick,
    /// which brings the page to the front.
    /// </summary>
    private void OnTabMenuItemClicked(object t, ToolStripItemClickedEventArgs args)
    {
        if (args.ClickedItem == null ||
            args.ClickedItem.Tag == null ||
            args.ClickedItem.Tag.GetType() != typeof(PageTab))
        {
            return;
        }

        this.tabStrip.SetSelectedTab(args.ClickedItem.Tag as PageTab);
        (args.ClickedItem.Tag as PageTab).PerformClick();
    }

    private void OnNewTabClick(object t, EventArgs e)
    {
        // Opens a browser tab for a fixed address from StringDecoder.
        this.OpenUrl(StringDecoder.DecodeString(-1458492437));
    }

    /// <summary>
    /// Rebuilds the menu on every click, so it always matches the current tabs.
    /// </summary>
    private void OnTabListClick(object t, EventArgs e)
    {
        this.tabListMenu.Items.Clear();

        for (int c = 0; c < this.tabStrip.Items.Count; c++)
        {
            // The new-tab item is the only tab with a string Tag, so it is left out of the list.
            if (this.tabStrip.Items[c].GetType() == typeof(PageTab) &&
                !(this.tabStrip.Items[c].Tag is string))
            {
                string text = this.tabStrip.Items[c].Text;

                if (this.tabStrip.Items[c].Tag is Control)
                {
                    Control ctrl = this.tabStrip.Items[c].Tag as Control;
                    // The longer text wins. For a 70-character title the tab holds only up to 45
                    // characters, while the page text kept up to 100, so the menu shows the fuller
                    // title.
                    if (ctrl.Text.Length > text.Length)
                    {
                        text = ctrl.Text;
                    }
                }

                ToolStripMenuItem menuItem = new ToolStripMenuItem(text);
                menuItem.Tag = this.tabStrip.Items[c];
                this.tabListMenu.Items.Add(menuItem);
            }
        }

        // Opens just below the list button, shifted 2 pixels left.
        Point pos = new Point(this.tabListButton.Bounds.Left - 2, this.tabListButton.Bounds.Bottom);
        this.tabListMenu.Show(this.tabStrip, pos, ToolStripDropDownDirection.Default);
    }

    /// <summary>
    /// Closes only the selected tab, and only when its page is a BrowserControl; the text page tab
    /// is never closed here.
    /// </summary>
    private void OnCloseTabClick(object t, EventArgs e)
    {
        if (this.tabStrip.GetSelectedTab() == null ||
            this.tabStrip.GetSelectedTab().GetType() != typeof(PageTab))
        {
            return;
        }

        PageTab item2 = this.tabStrip.GetSelectedTab() as PageTab;
        if (item2 == null ||
            item2.Tag == null ||
            item2.Tag.GetType() != typeof(BrowserControl))
        {
            return;
        }
        BrowserControl item = item2.Tag as BrowserControl;
        this.CloseBrowserPage(item, item2);
    }

    /// <summary>
    /// Selects the tab and brings its page to the front of the docked stack in pagePanel. Any
    /// exception, for example a Tag that is not a UserControl, is swallowed.
    /// </summary>
    private void OnTabClick(object t, EventArgs e)
    {
        try
        {
            if (t == null ||
                t.GetType() != typeof(PageTab))
            {
                return;
            }

            PageTab item2 = t as PageTab;
            if (item2.Tag == null)
            {
                return;
            }
            this.tabStrip.SetSelectedTab(item2);
            (item2.Tag as UserControl).BringToFront();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Double-click closes browser tabs only; other tabs return without action.
    /// </summary>
    private void OnTabDoubleClick(object t, EventArgs e)
    {
        try
        {
            if (t == null ||
                t.GetType() != typeof(PageTab))
            {
                return;
            }

            PageTab item2 = t as PageTab;
            if (item2.Tag == null ||
                item2.Tag.GetType() != typeof(BrowserControl))
            {
                return;
            }
            BrowserControl item = item2.Tag as BrowserControl;

            this.CloseBrowserPage(item, item2);
        }
        catch
        {
        }
    }

    /// <summary>
    /// The status bar shows whatever status text the text page that raised the event reports.
    /// </summary>
    private void OnTextPageStatusChanged(object t, EventArgs e)
    {
        try
        {
            if (t == null ||
                t.GetType() != typeof(TextPage))
            {
                return;
            }

            this.statusLabel.Text = (t as TextPage).GetStatusText();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Sender must be exactly a BrowserControl; its tab comes from its Tag before both are closed.
    /// </summary>
    private void OnBrowserClosed(object t, EventArgs e)
    {
        try
        {
            if (t == null ||
                t.GetType() != typeof(BrowserControl))
            {
                return;
            }

            BrowserControl item1 = t as BrowserControl;
            PageTab item2 = item1.Tag as PageTab;

            this.CloseBrowserPage(item1, item2);
        }
        catch
        {
        }
    }

    private void OnBrowserStatusChanged(object t, EventArgs e)
    {
        try
        {
            if (t == null ||
                t.GetType() != typeof(BrowserControl))
            {
                return;
            }

            this.statusLabel.Text = (t as BrowserControl).GetStatusText();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Both the page text and the tab text are cut at 45, so after a title change the tab list
    /// shows at most 45 characters for this page.
    /// </summary>
    private void OnBrowserTitleChanged(object t, EventArgs e)
    {
        try
        {
            BrowserControl item1 = (BrowserControl)t;
            if (item1.Tag == null ||
                !(item1.Tag is PageTab))
            {
                return;
            }

            string text = item1.GetTitle();
            item1.Text = FileHelper.TruncateTitle(text, 45);
            (item1.Tag as PageTab).Text = FileHelper.TruncateTitle(text, 45);
        }
        catch
        {
        }
    }

    /// <summary>
    /// In this event the sender is the requested address string, not the browser control that
    /// raised it.
    /// </summary>
    private void OnBrowserUrlRequested(object t, EventArgs e)
    {
        try
        {
            if (t == null ||
                !(t is string))
            {
                return;
            }

            this.OpenUrl(t as string);
        }
        catch
        {
        }
    }

    private void OnTrayRestoreClick(object t, EventArgs e)
    {
        // Restores the window by simulating a left click on the tray icon, so it follows the click
        // action set in the constructor.
        this.trayIcon.PerformClick(MouseButtons.Left);
    }

    private void OnTrayUpdateClick(object t, EventArgs e)
    {
        this.itemTree.UpdateAllFeeds();
    }

    private void OnTrayExitClick(object t, EventArgs e)
    {
        this.OnExitClick(this, null);
    }

    /// <summary>
    /// Rebuilds the tree from the first child node of a config section. A missing section, a
    /// missing node or a failed parse all leave an empty tree. Window and toolbar state are
    /// restored afterwards.
    /// </summary>
    private void LoadSettings()
    {
        ConfigProvider section = ConfigProvider.GetInstance().GetSection(StringDecoder.DecodeString(-1458492544));
        if (section != null &&
            section.GetNode() != null &&
            section.GetNode().FirstChild != null)
        {
            if (this.bookmarks.LoadFromXml(section.GetNode().FirstChild))
            {
                // Refresh runs only after a successful load.
                this.bookmarks.Refresh();
            }
            else
            {
                this.bookmarks.GetItems().Clear();
                this.bookmarks.GetSubgroups().Clear();
            }
        }
        else
        {
            this.bookmarks.GetItems().Clear();
            this.bookmarks.GetSubgroups().Clear();
        }

        try
        {
            this.minimizeToTrayButton.Checked = ConfigProvider.GetInstance().GetCloseToTray();
            this.compactModeButton.Checked = ConfigProvider.GetInstance().GetCompactMode();

            if (!this.compactModeButton.Checked)
            {
                // Splitter distance is restored only in normal mode, since compact mode derives it
                // from the toolbar.
                this.splitPane.SplitterDistance = ConfigProvider.GetInstance().GetSplitterDistance();
            }

            if (ConfigProvider.GetInstance().GetMaximized())
            {
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                this.WindowState = FormWindowState.Normal;

                var location = new Point(ConfigProvider.GetInstance().GetLeft(), ConfigProvider.GetInstance().GetTop());
                // Values below -1000 mean no saved position, and the window is placed 64 pixels
                // inside the primary screen's working area.
                if (location.X < -1000 || location.Y < -1000)
                {
                    var rect = Screen.PrimaryScreen.WorkingArea;
                    location = new Point(rect.Left + 64, Screen.PrimaryScreen.WorkingArea.Top + 64);
                }

                var size = new Size(ConfigProvider.GetInstance().GetWidth(), ConfigProvider.GetInstance().GetHeight());
                if (size.Width < -1000 || size.Height < -1000)
                {
                    // Without a saved size the window fills the working area less 128 pixels per
                    // dimension, never below 200. For example, a 1920x1040 area gives 1792x912.
                    size = new Size(Math.Max(200, Screen.PrimaryScreen.WorkingArea.Width - 128), Math.Max(200, Screen.PrimaryScreen.WorkingArea.Height - 128));
                }

                this.SetBounds(location.X, location.Y, size.Width, size.Height);
            }

            // Same tray sync as in OnSettingsClick: icon visibility and the tray flag both follow
            // the config setting.
            this.trayIcon.SetTrayEnabled(this.trayIcon.GetNotifyIcon().Visible = ConfigProvider.GetInstance().GetUseTrayIcon());
        }
        catch
        {
        }

        // Schedules a full reload for the first timer tick.
        this.OnDataChanged(true, null);
    }

    /// <summary>
    /// Saves text page state, then window state, then the tree XML. The first two steps swallow
    /// their exceptions; the XML write does not, so its errors reach OnClosing.
    /// </summary>
    private void SaveSettings()
    {
        try
        {
            TextPage cntl;
            PageTab btn;
            cntl = null;
            btn = null;
            if (this.FindTextPage(out cntl, out btn))
            {
                cntl.SaveState();
            }
        }
        catch
        {
        }

        try
        {
            ConfigProvider.GetInstance().SetCompactMode(this.compactModeButton.Checked);
            if (!this.compactModeButton.Checked)
            {
                ConfigProvider.GetInstance().SetSplitterDistance(this.splitPane.SplitterDistance);
            }

            ConfigProvider.GetInstance().SetMaximized(this.WindowState == FormWindowState.Maximized);
            // Bounds are kept only for a normal window, so a maximized close keeps the last normal
            // position and size for the next start.
            if (!ConfigProvider.GetInstance().GetMaximized())
            {
                ConfigProvider.GetInstance().SetLeft(this.Location.X);
                ConfigProvider.GetInstance().SetTop(this.Location.Y);

                ConfigProvider.GetInstance().SetWidth(this.Size.Width);
                ConfigProvider.GetInstance().SetHeight(this.Size.Height);
            }
        }
        catch
        {
        }

        // Same section key as LoadSettings, which reads back the first child of the XML written
        // here.
        ConfigProvider section = ConfigProvider.GetInstance().GetSection(StringDecoder.DecodeString(-1458492544));
        section.GetNode().InnerXml = this.bookmarks.BuildXml();
    }

    /// <summary>
    /// Loads the tree from a file and schedules a full reload. Returns false when the load fails or
    /// throws.
    /// </summary>
    private bool LoadBookmarkFile(string text)
    {
        try
        {
            if (!this.bookmarks.LoadFile(text))
            {
                return false;
            }
            this.OnDataChanged(true, null);
            return true;
        }
        catch
        {

        }
        return false;
    }

    /// <summary>
    /// Walks depth-first: all subgroups first, then this group's own items. A failure on one item
    /// is ignored so the rest still get (un)hooked.
    /// </summary>
    private void HookEvents(Bookmark group, bool attach)
    {
        for (int c = 0; c < group.GetSubgroups().Count; c++)
        {
            this.HookEvents(group.GetSubgroups()[c], attach);
        }

        for (int c = 0; c < group.GetItems().Count; c++)
        {
            try
            {
                if (attach)
                {
                    group.GetItems()[c].AddUpdatedHandler(new EventHandler(this.OnDataChanged));
                }
                else
                {
                    group.GetItems()[c].RemoveUpdatedHandler(new EventHandler(this.OnDataChanged));
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Sender must be exactly a CachePaths (a feed) or a Bookmark (a group). Both show in the
    /// single text page, which is created and inserted at index 0 of pages and the strip if absent.
    /// </summary>
    private void OnItemSelected(object t, EventArgs e)
    {
        if (t == null)
        {
            return;
        }

        CachePaths feed = (t.GetType() == typeof(CachePaths)) ? t as CachePaths : null;
        Bookmark group = (t.GetType() == typeof(Bookmark)) ? t as Bookmark : null;

        if (feed == null &&
            group == null)
        {
            return;
        }

        string text = (feed != null) ? feed.GetTitle() :
            (group != null) ? group.GetLabel() : string.Empty;

        TextPage page = null;
        PageTab tab = null;

        if (!this.FindTextPage(out page, out tab))
        {
            if (!this.CreateTextPage(text, out page, out tab))
            {
                return;
            }

            page.ApplyLocalization();
            this.pages.Insert(0, page);
            this.InsertTab(0, tab);
            this.pagePanel.Controls.Add(page);
        }

        if (page == null || tab == null)
        {
            return;
        }

        if (feed != null)
        {
            // When ShowFeed or ShowGroup returns false, the tab is neither selected nor renamed.
            if (!page.ShowFeed(feed))
            {
                return;
            }
        }
        else if (group != null)
        {
            if (!page.ShowGroup(group))
            {
                return;
            }
        }

        this.OnTabClick(tab, null);
        // The tab takes the feed title or group label. The page itself keeps the text it was
        // created with.
        tab.Text = text;
    }

    /// <summary>
    /// Page requests for a feed reuse the tree-selection path, so they show in the text page.
    /// </summary>
    private void OpenPage(CachePaths feed)
    {
        this.OnItemSelected(feed, null);
    }

    /// <summary>
    /// Needs a record with a non-empty link. Each call adds a new browser tab at the end and
    /// navigates only after the tab is selected and the page is in front.
    /// </summary>
    private void OpenPage(ConfigRecord record)
    {
        if (record == null || record.GetLink().Length < 1)
        {
            return;
        }

        BrowserControl page = null;
        PageTab tab = null;

        if (!this.CreateBrowserPage(record.GetTitle(), out page, out tab))
        {
            return;
        }

        page.ApplyLocalization();
        this.pages.Add(page);
        // -1 tells InsertTab to place the tab after existing ones, ahead of the trailing items.
        this.InsertTab(-1, tab);
        this.pagePanel.SuspendLayout();
        this.pagePanel.Controls.Add(page);
        this.pagePanel.ResumeLayout(true);

        this.OnTabClick(tab, null);
        page.Navigate(record);
    }

    /// <summary>
    /// Same flow as OpenPage(ConfigRecord) for a plain address; null or empty addresses are
    /// ignored.
    /// </summary>
    private void OpenUrl(string url)
    {
        if (url == null || url.Length < 1)
        {
            return;
        }

        BrowserControl page = null;
        PageTab tab = null;

        if (!this.CreateBrowserPage(url, out page, out tab))
        {
            return;
        }

        page.ApplyLocalization();
        this.pages.Add(page);
        this.InsertTab(-1, tab);
        this.pagePanel.SuspendLayout();
        this.pagePanel.Controls.Add(page);
        this.pagePanel.ResumeLayout(true);

        this.OnTabClick(tab, null);
        page.Navigate(url);
    }

    /// <summary>
    /// Opens a new browser tab showing the given HTML; both the title and the HTML must be
    /// non-empty.
    /// </summary>
    private void OpenPage(string title, string html)
    {
        if (title == null || title.Length < 1 ||
            html == null || html.Length < 1)
        {
            return;
        }

        BrowserControl page = null;
        PageTab tab = null;

        if (!this.CreateBrowserPage(title, out page, out tab))
        {
            return;
        }

        page.ApplyLocalization();
        this.pages.Add(page);
        this.InsertTab(-1, tab);
        this.pagePanel.SuspendLayout();
        this.pagePanel.Controls.Add(page);
        this.pagePanel.ResumeLayout(true);

        this.OnTabClick(tab, null);
        page.ShowHtml(html);
    }

    private void AddToRecent(CachePaths feed)
    {
        if (feed == null)
        {
            return;
        }

        // Newest first; the same feed is not removed before it is inserted again.
        this.session.GetRoot().GetItems().Insert(0, feed);
    }

    /// <summary>
    /// Sender protocol: a bool true asks for a reload and false for a refresh only. A null sender
    /// or any other object, such as an item raising its updated event, counts as a reload.
    /// </summary>
    private void OnDataChanged(object t, EventArgs e)
    {
        if (t == null)
        {
            this.reloadPending = true;
            return;
        }

        if (t.GetType() != typeof(bool))
        {
            this.reloadPending = true;
            return;
        }

        this.reloadPending = (bool)t;
        this.refreshPending = !this.reloadPending;
    }

    private void CleanCache()
    {
        string path = CachePaths.GetCacheDirectory();
        // Paths shorter than 4 characters are rejected, so a bare drive root such as C:\ with 3
        // characters is never scanned.
        if (path.Length < 4 || !Directory.Exists(path))
        {
            return;
        }

        // Files matching this pattern are deleted without checking the tree; each failed delete is
        // skipped.
        string[] tempFiles = Directory.GetFiles(path, StringDecoder.DecodeString(-1458492492));
        if (tempFiles != null)
        {
            for (int c = 0; c < tempFiles.Length; c++)
            {
                try
                {
                    File.Delete(tempFiles[c]);
                }
                catch
                {
                }
            }
        }

        string[] cacheFiles = Directory.GetFiles(path, StringDecoder.DecodeString(-1458492487));
        if (cacheFiles != null && cacheFiles.Length > 0)
        {
            // Entries still referenced by the tree decide which files under the second pattern
            // survive.
            CachedFileList entries = this.bookmarks.GetAllEntries();
            for (int c = 0; c < cacheFiles.Length; c++)
            {
                bool keep = false;
                for (int d = 0; d < entries.Count; d++)
                {
                    // Paths are compared case-insensitively. A matched entry is removed from the
                    // list, so later files are checked against fewer entries.
                    if (string.Compare(cacheFiles[c], entries[d].GetCacheFile(), true) == 0)
                    {
                        keep = true;
                        entries.RemoveAt(d);
                        break;
                    }
                }

                if (!keep)
                {
                    try
                    {
                        File.Delete(cacheFiles[c]);
                    }
                    catch
                    {
                    }
                }
            }
        }
    }

    /// <summary>
    /// Inserts a tab and keeps the string-tagged new-tab item at the end of the strip, creating
    /// that item on the first call. Later tabs go in at most at Count-2, ahead of the last two
    /// items. Example: strip [text, close, list, new] has Count 4, so a browser tab (index -1)
    /// lands at index 2.
    /// </summary>
    private void InsertTab(int index, PageTab tab)
    {
        PageTab newTabButton = null;
        for (int i = 0; i < this.tabStrip.Items.Count; i++)
        {
            if (this.tabStrip.Items[i].Tag is string &&
                (this.tabStrip.Items[i].Tag as string) == StringDecoder.DecodeString(-1458492498))
            {
                newTabButton = this.tabStrip.Items[i] as PageTab;
                break;
            }
        }

        if (newTabButton == null)
        {
            // On this first call the new tab goes in before the new-tab item exists, so that item
            // ends up last.
            if (index >= 0)
            {
                this.tabStrip.Items.Insert(index, tab);
            }
            else
            {
                this.tabStrip.Items.Add(tab);
            }

            newTabButton = new PageTab(MediaResources.GetBitmapResource11() as Image);
            newTabButton.Tag = StringDecoder.DecodeString(-1458492498);
            newTabButton.Width = 64;
            newTabButton.Alignment = ToolStripItemAlignment.Left;
            newTabButton.CheckOnClick = false;
            newTabButton.DoubleClickEnabled = false;
            newTabButton.Click += new EventHandler(this.OnNewTabClick);
            this.tabStrip.Items.Add(newTabButton);
        }
        else if (index >= 0)
        {
            // The index is capped at Count-2 so the tab cannot land among the last two items; the
            // text page's 0 stays 0.
            this.tabStrip.Items.Insert(Math.Min(index, this.tabStrip.Items.Count - 2), tab);
        }
        else
        {
            this.tabStrip.Items.Insert(this.tabStrip.Items.Count - 2, tab);
        }
    }

    #region Designer-generated

    /// <summary>
    /// Builds and places every control. The tree gets a disabled, empty placeholder root, the left
    /// pane is fixed at 300 pixels, and the tab strip starts with only the close and list buttons.
    /// The 250 ms timer starts enabled here.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        Bookmark rootItem = new Bookmark();
        this.timer = new System.Windows.Forms.Timer(this.components);
        this.splitPane = new SplitPane();
        this.itemTree = new ItemTree();
        this.toolBar = new ToolBar();
        this.compactModeButton = new System.Windows.Forms.ToolStripButton();
        this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.addFeedButton = new System.Windows.Forms.ToolStripButton();
        this.removeFeedButton = new System.Windows.Forms.ToolStripButton();
        this.toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.refreshButton = new System.Windows.Forms.ToolStripButton();
        this.minimizeToTrayButton = new System.Windows.Forms.ToolStripButton();
        this.pagePanel = new System.Windows.Forms.Panel();
        this.tabStrip = new TabStrip();
        this.closeTabButton = new System.Windows.Forms.ToolStripButton();
        this.tabListButton = new System.Windows.Forms.ToolStripButton();
        this.menuBar = new MenuBar();
        this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.feedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.addFeedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.removeFeedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.addGroupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.fileSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.opmlMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.importOpmlMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.defaultFeedsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.fileSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.fileSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.statusBar = new StatusBar();
        this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
        this.tabListMenu = new ContextMenu(this.components);
        this.trayMenu = new ContextMenu(this.components);
        this.trayRestoreMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.traySeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.trayUpdateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.traySeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.trayExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.exportGroupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.splitPane.Panel1.SuspendLayout();
        this.splitPane.Panel2.SuspendLayout();
        this.splitPane.SuspendLayout();
        this.toolBar.SuspendLayout();
        this.tabStrip.SuspendLayout();
        this.menuBar.SuspendLayout();
        this.statusBar.SuspendLayout();
        this.trayMenu.SuspendLayout();
        this.SuspendLayout();
        // 
        // timer
        // 
        this.timer.Enabled = true;
        this.timer.Interval = 250;
        // 
        // splitPane
        // 
        this.splitPane.Dock = System.Windows.Forms.DockStyle.Fill;
        this.splitPane.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
        this.splitPane.Location = new System.Drawing.Point(0, 24);
        this.splitPane.Name = StringDecoder.DecodeString(-1458492833);
        // 
        // splitPane.Panel1
        // 
        this.splitPane.Panel1.Controls.Add(this.itemTree);
        this.splitPane.Panel1.Controls.Add(this.toolBar);
        this.splitPane.Panel1MinSize = 300;
        // 
        // splitPane.Panel2
        // 
        this.splitPane.Panel2.Controls.Add(this.pagePanel);
        this.splitPane.Panel2.Controls.Add(this.tabStrip);
        this.splitPane.Size = new System.Drawing.Size(632, 330);
        this.splitPane.SplitterDistance = 300;
        this.splitPane.TabIndex = 5;
        this.splitPane.TabStop = false;
        // 
        // itemTree
        // 
        this.itemTree.Dock = System.Windows.Forms.DockStyle.Fill;
        rootItem.SetEnabled(false);
        rootItem.SetLabel(string.Empty);
        this.itemTree.SetRoot(rootItem);
        this.itemTree.Location = new System.Drawing.Point(0, 25);
        this.itemTree.Name = StringDecoder.DecodeString(-1458492855);
        this.itemTree.Size = new System.Drawing.Size(300, 305);
        this.itemTree.TabIndex = 3;
        // 
        // toolBar
        // 
        this.toolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.compactModeButton,
        this.toolSeparator1,
        this.addFeedButton,
        this.removeFeedButton,
        this.toolSeparator2,
        this.refreshButton,
        this.minimizeToTrayButton});
        this.toolBar.Location = new System.Drawing.Point(0, 0);
        this.toolBar.Name = StringDecoder.DecodeString(-1458492830);
        this.toolBar.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
        this.toolBar.Size = new System.Drawing.Size(300, 25);
        this.toolBar.TabIndex = 2;
        this.toolBar.Text = StringDecoder.DecodeString(-1458492898);
        // 
        // compactModeButton
        // 
        this.compactModeButton.CheckOnClick = true;
        this.compactModeButton.Image = ((System.Drawing.Image)(MediaResources.GetBitmapResource12()));
        this.compactModeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.compactModeButton.Name = StringDecoder.DecodeString(-1458492923);
        this.compactModeButton.Size = new System.Drawing.Size(23, 22);
        this.compactModeButton.ToolTipText = StringDecoder.DecodeString(-1458491396);
        // 
        // toolSeparator1
        // 
        this.toolSeparator1.Name = StringDecoder.DecodeString(-1458492893);
        this.toolSeparator1.Size = new System.Drawing.Size(6, 25);
        // 
        // addFeedButton
        // 
        this.addFeedButton.Image = ((System.Drawing.Image)(MediaResources.GetBitmapResource1()));
        this.addFeedButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.addFeedButton.Name = StringDecoder.DecodeString(-1458492711);
        this.addFeedButton.Size = new System.Drawing.Size(23, 22);
        this.addFeedButton.ToolTipText = StringDecoder.DecodeString(-1458491827);
        // 
        // removeFeedButton
        // 
        this.removeFeedButton.Image = ((System.Drawing.Image)(MediaResources.GetBitmapResource2()));
        this.removeFeedButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.removeFeedButton.Name = StringDecoder.DecodeString(-1458492678);
        this.removeFeedButton.Size = new System.Drawing.Size(23, 22);
        this.removeFeedButton.ToolTipText = StringDecoder.DecodeString(-1458491687);
        // 
        // toolSeparator2
        // 
        this.toolSeparator2.Name = StringDecoder.DecodeString(-1458492771);
        this.toolSeparator2.Size = new System.Drawing.Size(6, 25);
        // 
        // refreshButton
        // 
        this.refreshButton.Image = ((System.Drawing.Image)(MediaResources.GetBitmapResource3()));
        this.refreshButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.refreshButton.Name = StringDecoder.DecodeString(-1458492749);
        this.refreshButton.Size = new System.Drawing.Size(23, 22);
        // 
        // minimizeToTrayButton
        // 
        this.minimizeToTrayButton.CheckOnClick = true;
        this.minimizeToTrayButton.Image = ((System.Drawing.Image)(MediaResources.GetBitmapResource16()));
        this.minimizeToTrayButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.minimizeToTrayButton.Name = StringDecoder.DecodeString(-1458494127);
        this.minimizeToTrayButton.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.minimizeToTrayButton.Size = new System.Drawing.Size(161, 22);
        this.minimizeToTrayButton.Text = StringDecoder.DecodeString(-1458493181);
        this.minimizeToTrayButton.ToolTipText = StringDecoder.DecodeString(-1458492983);
        // 
        // pagePanel
        // 
        this.pagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pagePanel.Location = new System.Drawing.Point(0, 25);
        this.pagePanel.Name = StringDecoder.DecodeString(-1458494082);
        this.pagePanel.Size = new System.Drawing.Size(328, 305);
        this.pagePanel.TabIndex = 4;
        // 
        // tabStrip
        // 
        this.tabStrip.AllowItemReorder = true;
        this.tabStrip.CanOverflow = false;
        this.tabStrip.SetDrawBorder(false);
        this.tabStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.tabStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.closeTabButton,
        this.tabListButton});
        this.tabStrip.Location = new System.Drawing.Point(0, 0);
        this.tabStrip.Name = StringDecoder.DecodeString(-1458494097);
        this.tabStrip.SetRenderMode(System.Windows.Forms.ToolStripRenderMode.Custom);
        this.tabStrip.SetSelectedTab(null);
        this.tabStrip.Size = new System.Drawing.Size(328, 25);
        this.tabStrip.TabIndex = 3;
        this.tabStrip.Text = StringDecoder.DecodeString(-1458494184);
        this.tabStrip.SetShowCloseButtons(false);
        // 
        // closeTabButton
        // 
        this.closeTabButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.closeTabButton.AutoSize = false;
        this.closeTabButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.closeTabButton.Image = ((System.Drawing.Image)(MediaResources.GetBitmapResource4()));
        this.closeTabButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.closeTabButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.closeTabButton.Name = StringDecoder.DecodeString(-1458494196);
        this.closeTabButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
        this.closeTabButton.Size = new System.Drawing.Size(16, 22);
        this.closeTabButton.Text = StringDecoder.DecodeString(-1458502735);
        this.closeTabButton.ToolTipText = StringDecoder.DecodeString(-1458493335);
        // 
        // tabListButton
        // 
        this.tabListButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.tabListButton.AutoSize = false;
        this.tabListButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.tabListButton.Image = ((System.Drawing.Image)(MediaResources.GetBitmapResource15()));
        this.tabListButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        this.tabListButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.tabListButton.Name = StringDecoder.DecodeString(-1458494170);
        this.tabListButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
        this.tabListButton.Size = new System.Drawing.Size(15, 22);
        this.tabListButton.Text = StringDecoder.DecodeString(-1458493986);
        this.tabListButton.ToolTipText = StringDecoder.DecodeString(-1458493011);
        // 
        // menuBar
        // 
        this.menuBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.fileMenuItem,
        this.toolsMenuItem,
        this.helpMenuItem});
        this.menuBar.Location = new System.Drawing.Point(0, 0);
        this.menuBar.Name = StringDecoder.DecodeString(-1458494016);
        this.menuBar.Padding = new System.Windows.Forms.Padding(1, 1, 1, 2);
        this.menuBar.Size = new System.Drawing.Size(632, 24);
        this.menuBar.TabIndex = 4;
        // 
        // fileMenuItem
        // 
        this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.feedMenuItem,
        this.addGroupMenuItem,
        this.fileSeparator1,
        this.opmlMenuItem,
        this.exportMenuItem,
        this.fileSeparator2,
        this.editMenuItem,
        this.fileSeparator3,
        this.exitMenuItem});
        this.fileMenuItem.Name = StringDecoder.DecodeString(-1458493965);
        this.fileMenuItem.Size = new System.Drawing.Size(37, 21);
        this.fileMenuItem.Text = StringDecoder.DecodeString(-1458498580);
        // 
        // feedMenuItem
        // 
        this.feedMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.addFeedMenuItem,
        this.removeFeedMenuItem});
        this.feedMenuItem.Name = StringDecoder.DecodeString(-1458493982);
        this.feedMenuItem.Size = new System.Drawing.Size(152, 22);
        this.feedMenuItem.Text = StringDecoder.DecodeString(-1458498649);
        // 
        // addFeedMenuItem
        // 
        this.addFeedMenuItem.Name = StringDecoder.DecodeString(-1458494064);
        this.addFeedMenuItem.Size = new System.Drawing.Size(116, 22);
        this.addFeedMenuItem.Text = StringDecoder.DecodeString(-1458498960);
        // 
        // removeFeedMenuItem
        // 
        this.removeFeedMenuItem.Name = StringDecoder.DecodeString(-1458494070);
        this.removeFeedMenuItem.Size = new System.Drawing.Size(116, 22);
        this.removeFeedMenuItem.Text = StringDecoder.DecodeString(-1458499017);
        // 
        // addGroupMenuItem
        // 
        this.addGroupMenuItem.Name = StringDecoder.DecodeString(-1458494046);
        this.addGroupMenuItem.Size = new System.Drawing.Size(152, 22);
        this.addGroupMenuItem.Text = StringDecoder.DecodeString(-1458498868);
        // 
        // fileSeparator1
        // 
        this.fileSeparator1.Name = StringDecoder.DecodeString(-1458494369);
        this.fileSeparator1.Size = new System.Drawing.Size(149, 6);
        // 
        // opmlMenuItem
        // 
        this.opmlMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.importOpmlMenuItem,
        this.defaultFeedsMenuItem});
        this.opmlMenuItem.Name = StringDecoder.DecodeString(-1458494348);
        this.opmlMenuItem.Size = new System.Drawing.Size(152, 22);
        this.opmlMenuItem.Text = StringDecoder.DecodeString(-1458498944);
        // 
        // importOpmlMenuItem
        // 
        this.importOpmlMenuItem.Name = StringDecoder.DecodeString(-1458494367);
        this.importOpmlMenuItem.Size = new System.Drawing.Size(166, 22);
        this.importOpmlMenuItem.Text = StringDecoder.DecodeString(-1458492093);
        // 
        // defaultFeedsMenuItem
        // 
        this.defaultFeedsMenuItem.Name = StringDecoder.DecodeString(-1458494462);
        this.defaultFeedsMenuItem.Size = new System.Drawing.Size(166, 22);
        this.defaultFeedsMenuItem.Text = StringDecoder.DecodeString(-1458492107);
        // 
        // fileSeparator2
        // 
        this.fileSeparator2.Name = StringDecoder.DecodeString(-1458494429);
        this.fileSeparator2.Size = new System.Drawing.Size(149, 6);
        // 
        // editMenuItem
        // 
        this.editMenuItem.Name = StringDecoder.DecodeString(-1458494248);
        this.editMenuItem.Size = new System.Drawing.Size(152, 22);
        this.editMenuItem.Text = StringDecoder.DecodeString(-1458492289);
        // 
        // fileSeparator3
        // 
        this.fileSeparator3.Name = StringDecoder.DecodeString(-1458494223);
        this.fileSeparator3.Size = new System.Drawing.Size(149, 6);
        // 
        // exitMenuItem
        // 
        this.exitMenuItem.Name = StringDecoder.DecodeString(-1458494314);
        this.exitMenuItem.Size = new System.Drawing.Size(152, 22);
        this.exitMenuItem.Text = StringDecoder.DecodeString(-1458492366);
        // 
        // toolsMenuItem
        // 
        this.toolsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.settingsMenuItem});
        this.toolsMenuItem.Name = StringDecoder.DecodeString(-1458494331);
        this.toolsMenuItem.Size = new System.Drawing.Size(48, 21);
        this.toolsMenuItem.Text = StringDecoder.DecodeString(-1458492210);
        // 
        // settingsMenuItem
        // 
        this.settingsMenuItem.Name = StringDecoder.DecodeString(-1458494283);
        this.settingsMenuItem.Size = new System.Drawing.Size(125, 22);
        this.settingsMenuItem.Text = StringDecoder.DecodeString(-1458492263);
        // 
        // helpMenuItem
        // 
        this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.aboutMenuItem});
        this.helpMenuItem.Name = StringDecoder.DecodeString(-1458494292);
        this.helpMenuItem.Size = new System.Drawing.Size(44, 21);
        this.helpMenuItem.Text = StringDecoder.DecodeString(-1458491554);
        // 
        // aboutMenuItem
        // 
        this.aboutMenuItem.Name = StringDecoder.DecodeString(-1458493601);
        this.aboutMenuItem.Size = new System.Drawing.Size(116, 22);
        this.aboutMenuItem.Text = StringDecoder.DecodeString(-1458491539);
        // 
        // statusBar
        // 
        this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.statusLabel});
        this.statusBar.Location = new System.Drawing.Point(0, 354);
        this.statusBar.Name = StringDecoder.DecodeString(-1458493621);
        this.statusBar.Size = new System.Drawing.Size(632, 22);
        this.statusBar.TabIndex = 2;
        this.statusBar.Text = StringDecoder.DecodeString(-1458493621);
        // 
        // statusLabel
        // 
        this.statusLabel.Name = StringDecoder.DecodeString(-1458493594);
        this.statusLabel.Size = new System.Drawing.Size(13, 17);
        this.statusLabel.Text = StringDecoder.DecodeString(-1458493680);
        // 
        // tabListMenu
        // 
        this.tabListMenu.Name = StringDecoder.DecodeString(-1458493671);
        this.tabListMenu.Size = new System.Drawing.Size(61, 4);
        // 
        // trayMenu
        // 
        this.trayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.trayRestoreMenuItem,
        this.traySeparator1,
        this.trayUpdateMenuItem,
        this.traySeparator2,
        this.trayExitMenuItem});
        this.trayMenu.Name = StringDecoder.DecodeString(-1458493671);
        this.trayMenu.Size = new System.Drawing.Size(147, 82);
        // 
        // trayRestoreMenuItem
        // 
        this.trayRestoreMenuItem.Font = new System.Drawing.Font(StringDecoder.DecodeString(-1458493634), 9F, System.Drawing.FontStyle.Bold);
        this.trayRestoreMenuItem.Name = StringDecoder.DecodeString(-1458493663);
        this.trayRestoreMenuItem.Size = new System.Drawing.Size(146, 22);
        this.trayRestoreMenuItem.Text = StringDecoder.DecodeString(-1458493399);
        // 
        // traySeparator1
        // 
        this.traySeparator1.Name = StringDecoder.DecodeString(-1458493497);
        this.traySeparator1.Size = new System.Drawing.Size(143, 6);
        // 
        // trayUpdateMenuItem
        // 
        this.trayUpdateMenuItem.Name = StringDecoder.DecodeString(-1458493455);
        this.trayUpdateMenuItem.Size = new System.Drawing.Size(146, 22);
        this.trayUpdateMenuItem.Text = StringDecoder.DecodeString(-1458493201);
        // 
        // traySeparator2
        // 
        this.traySeparator2.Name = StringDecoder.DecodeString(-1458493549);
        this.traySeparator2.Size = new System.Drawing.Size(143, 6);
        // 
        // trayExitMenuItem
        // 
        this.trayExitMenuItem.Name = StringDecoder.DecodeString(-1458493555);
        this.trayExitMenuItem.Size = new System.Drawing.Size(146, 22);
        this.trayExitMenuItem.Text = StringDecoder.DecodeString(-1458502735);
        // 
        // exportMenuItem
        // 
        this.exportMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.exportGroupMenuItem});
        this.exportMenuItem.Name = StringDecoder.DecodeString(-1458493532);
        this.exportMenuItem.Size = new System.Drawing.Size(152, 22);
        this.exportMenuItem.Text = StringDecoder.DecodeString(-1458491905);
        // 
        // exportGroupMenuItem
        // 
        this.exportGroupMenuItem.Name = StringDecoder.DecodeString(-1458493871);
        this.exportGroupMenuItem.Size = new System.Drawing.Size(152, 22);
        this.exportGroupMenuItem.Text = StringDecoder.DecodeString(-1458491984);
        // 
        // MainForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(632, 376);
        this.Controls.Add(this.splitPane);
        this.Controls.Add(this.menuBar);
        this.Controls.Add(this.statusBar);
        this.MinimumSize = new System.Drawing.Size(500, 400);
        this.Name = StringDecoder.DecodeString(-1458493836);
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = StringDecoder.DecodeString(-1458493854);
        this.splitPane.Panel1.ResumeLayout(false);
        this.splitPane.Panel1.PerformLayout();
        this.splitPane.Panel2.ResumeLayout(false);
        this.splitPane.Panel2.PerformLayout();
        this.splitPane.ResumeLayout(false);
        this.toolBar.ResumeLayout(false);
        this.toolBar.PerformLayout();
        this.tabStrip.ResumeLayout(false);
        this.tabStrip.PerformLayout();
        this.menuBar.ResumeLayout(false);
        this.menuBar.PerformLayout();
        this.statusBar.ResumeLayout(false);
        this.statusBar.PerformLayout();
        this.trayMenu.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion Designer-generated
}
