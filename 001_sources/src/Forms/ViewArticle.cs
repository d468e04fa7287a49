/*
 * Hosts a web browser inside a user control with back, forward, stop and refresh buttons and an
 * address box, and shows an article from a feed item's link, a given url or raw HTML. Browser
 * status and title changes are raised again through this control's own events, with the control as
 * sender. Attempts to open a new window are cancelled and passed on as a request carrying the
 * resolved link. The back and forward buttons follow the browser's history state, and the address
 * box is resized to fill the toolbar after resizing and localization.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MELSALIO.RSS.Classes.IO;
using MELSALIO.RSS.Classes.Localization;
using MELSALIO.RSS.Properties;

namespace MELSALIO.RSS.Forms {
public sealed class ViewArticle : UserControl, ILocalizeWindow {
    private System.ComponentModel.IContainer components;
    private ToolStrip toolRoot;
    private ToolStripButton mnuBack;
    private ToolStripButton mnuForward;
    private ToolStripButton mnuStop;
    private ToolStripButton mnuRefresh;
    private ToolStripSeparator lineOne;
    private ToolStripLabel lblAddress;
    private ToolStripTextBox txtAddress;
    private Timer timer;
    private WebBrowser browser;
    private Label lblBorder;
    private Label lblNavBorder;
    /// <summary>
    /// These delegates hold the subscribers of the three public events; urlRequested is invoked
    /// with the link string as sender and null arguments.
    /// </summary>
    private EventHandler statusChanged;
    private EventHandler titleChanged;
    private EventHandler urlRequested;

    /// <summary>
    /// Holds the url given to FromFeedItem or FromWebPage; FromHtmlText resets it to empty.
    /// </summary>
    private string currentUrl = string.Empty;		// currently navigated url

    public ViewArticle() {
        InitializeComponent();
        // Stops script errors on loaded pages from raising dialogs.
        browser.ScriptErrorsSuppressed = true;
        browser.CanGoBackChanged += new EventHandler(OnCanGoBackChanged);
        browser.CanGoForwardChanged += new EventHandler(OnCanGoForwardChanged);
        browser.DocumentTitleChanged += new EventHandler(OnDocumentTitleChanged);
        // Every new-window attempt is routed to OnNewWindow, which cancels it and raises
        // NewWindowRequest instead.
        browser.NewWindow += new System.ComponentModel.CancelEventHandler(OnNewWindow);
        browser.StatusTextChanged += new EventHandler(OnStatusTextChanged);
        browser.Navigated += new WebBrowserNavigatedEventHandler(OnNavigated);
        browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(OnDocumentCompleted);
    }

    /// <summary>
    /// components owns the timer, so disposing it releases that timer as well.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if(disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        components = new System.ComponentModel.Container();
        toolRoot = new ToolStrip();
        mnuBack = new ToolStripButton();
        mnuForward = new ToolStripButton();
        mnuStop = new ToolStripButton();
        mnuRefresh = new ToolStripButton();
        lineOne = new ToolStripSeparator();
        lblAddress = new ToolStripLabel();
        txtAddress = new ToolStripTextBox();
        timer = new Timer(components);
        browser = new WebBrowser();
        lblBorder = new Label();
        lblNavBorder = new Label();
        toolRoot.SuspendLayout();
        SuspendLayout();
        toolRoot.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        toolRoot.AutoSize = false;
        toolRoot.Dock = System.Windows.Forms.DockStyle.None;
        toolRoot.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        toolRoot.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			mnuBack,
			mnuForward,
			mnuStop,
			mnuRefresh,
			lineOne,
			lblAddress,
			txtAddress});
        toolRoot.Location = new System.Drawing.Point(1, -1);
        toolRoot.Name = "toolRoot";
        toolRoot.Padding = new System.Windows.Forms.Padding(1, 1, 1, 0);
        toolRoot.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        toolRoot.Size = new System.Drawing.Size(658, 28);
        toolRoot.TabIndex = 0;
        mnuBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
        mnuBack.Enabled = false;
        mnuBack.Image = Resources_Reader.ItemPrevious;
        mnuBack.ImageTransparentColor = System.Drawing.Color.Magenta;
        mnuBack.Name = "mnuBack";
        mnuBack.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
        mnuBack.Size = new System.Drawing.Size(23, 24);
        mnuBack.Text = string.Empty;
        mnuBack.Click += new EventHandler(this.OnBackClick);
        mnuForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
        mnuForward.Enabled = false;
        mnuForward.Image = Resources_Reader.ItemNext;
        mnuForward.ImageTransparentColor = System.Drawing.Color.Magenta;
        mnuForward.Name = "mnuForward";
        mnuForward.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
        mnuForward.Size = new System.Drawing.Size(23, 24);
        mnuForward.Text = string.Empty;
        mnuForward.Click += new EventHandler(this.OnForwardClick);
        mnuStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
        mnuStop.Image = Resources_Reader.ItemStop;
        mnuStop.ImageTransparentColor = System.Drawing.Color.Magenta;
        mnuStop.Name = "mnuStop";
        mnuStop.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
        mnuStop.Size = new System.Drawing.Size(23, 24);
        mnuStop.Text = string.Empty;
        mnuStop.Click += new EventHandler(this.OnStopClick);
        mnuRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
        mnuRefresh.Image = Resources_Reader.ItemRefresh;
        mnuRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
        mnuRefresh.Name = "mnuRefresh";
        mnuRefresh.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
        mnuRefresh.Size = new System.Drawing.Size(23, 24);
        mnuRefresh.Text = string.Empty;
        mnuRefresh.Click += new EventHandler(this.OnRefreshClick);
        lineOne.Name = "lineOne";
        lineOne.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
        lineOne.Size = new System.Drawing.Size(6, 27);
        lblAddress.Name = "lblAddress";
        lblAddress.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
        lblAddress.Size = new System.Drawing.Size(46, 24);
        lblAddress.Text = "Address:";
        txtAddress.AutoSize = false;
        txtAddress.Name = "txtAddress";
        txtAddress.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
        txtAddress.Size = new System.Drawing.Size(300, 26);
        txtAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnAddressKeyDown);
        browser.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
        browser.Location = new System.Drawing.Point(1, 26);
        browser.MinimumSize = new System.Drawing.Size(20, 20);
        browser.Name = "browser";
        browser.Size = new System.Drawing.Size(658, 475);
        browser.TabIndex = 3;
        lblBorder.BorderStyle = BorderStyle.Fixed3D;
        lblBorder.Dock = System.Windows.Forms.DockStyle.Fill;
        lblBorder.Location = new System.Drawing.Point(0, 0);
        lblBorder.Name = "lblBorder";
        lblBorder.Size = new System.Drawing.Size(660, 502);
        lblBorder.TabIndex = 4;
        lblNavBorder.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
        lblNavBorder.BorderStyle = BorderStyle.Fixed3D;
        lblNavBorder.Location = new System.Drawing.Point(0, 25);
        lblNavBorder.Name = "lblNavBorder";
        lblNavBorder.Size = new System.Drawing.Size(660, 477);
        lblNavBorder.TabIndex = 5;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(this.browser);
        Controls.Add(this.lblNavBorder);
        Controls.Add(this.toolRoot);
        Controls.Add(this.lblBorder);
        Name = "ViewArticle";
        Size = new System.Drawing.Size(660, 502);
        toolRoot.ResumeLayout(false);
        toolRoot.PerformLayout();
        ResumeLayout(false);
    }

    /// <summary>
    /// These accessors forward subscriptions to the private delegates, so the handlers below can
    /// test them for null before raising.
    /// </summary>
    public event EventHandler StatusTextChanged {
        add { this.statusChanged += value; }
        remove { this.statusChanged -= value; }
    }
    public event EventHandler TitleTextChanged {
        add { this.titleChanged += value; }
        remove { this.titleChanged -= value; }
    }
    public event EventHandler NewWindowRequest {
        add { this.urlRequested += value; }
        remove { this.urlRequested -= value; }
    }

    public string TitleText {
        get { return browser.DocumentTitle; }
    }
    public string StatusText {
        get { return browser.StatusText; }
    }

    /// <summary>
    /// Button titles fall back to empty so the buttons show only their images. Any exception leaves
    /// the texts set before it in place.
    /// </summary>
    public void OnLocalize() {
        SuspendLayout();
        try {
            Localizer cl = Localizer.Main;
            mnuBack.Text = cl.Get("Forms-Reader-Views-Article-Back-Title", string.Empty);
            mnuBack.ToolTipText = cl.Get("Forms-Reader-Views-Article-Back-Tip", "Go back");
            mnuForward.Text = cl.Get("Forms-Reader-Views-Article-Forward-Title", string.Empty);
            mnuForward.ToolTipText = cl.Get("Forms-Reader-Views-Article-Forward-Tip", "Go forward");
            mnuStop.Text = cl.Get("Forms-Reader-Views-Article-Stop-Title", string.Empty);
            mnuStop.ToolTipText = cl.Get("Forms-Reader-Views-Article-Stop-Tip", "Stop loading page");
            mnuRefresh.Text = cl.Get("Forms-Reader-Views-Article-Refresh-Title", string.Empty);
            mnuRefresh.ToolTipText = cl.Get("Forms-Reader-Views-Article-Refresh-Tip", "Reload page");
            lblAddress.Text = cl.Get("Forms-Reader-Views-Article-Address", "Address:");
        } catch(Exception) {
        }
        // The label text may have changed width, so the address box is fitted again.
        ResizeAddressBox();
        ResumeLayout();
    }

    protected override void OnSizeChanged(EventArgs e) {
        base.OnSizeChanged(e);
        ResizeAddressBox();
    }

    private void OnStatusTextChanged(object sender, EventArgs e) {
        if(statusChanged != null)
            statusChanged(this, e);
    }

    private void OnNewWindow(object sender, System.ComponentModel.CancelEventArgs e) {
        // Cancelled first, so no separate window opens even when nobody subscribes or a step below
        // throws.
        e.Cancel = true;
        try {
            if(urlRequested == null)
                return;
            if(browser.Document != null && browser.Document.ActiveElement != null) {
                if(browser.Document.ActiveElement.DomElement != null) {
                    // The focused element is taken as the link that asked for the new window; an
                    // element with no href ends the request.
                    string href = browser.Document.ActiveElement.GetAttribute("href");
                    if(href == null)
                        return;
                    if(Uri.IsWellFormedUriString(href, System.UriKind.Absolute)) {
                        urlRequested.Invoke(href, null);
                    } else {
                        Uri baseUri = browser.Url;
                        Uri resolved = null;
                        if(Uri.TryCreate(baseUri, href, out resolved) &&
                                Uri.IsWellFormedUriString(resolved.AbsoluteUri, System.UriKind.Absolute)) {
                            urlRequested.Invoke(resolved.AbsoluteUri, null);
                        }
                    }
                }
            }
        } catch(Exception) {
        }
    }

    private void OnDocumentTitleChanged(object sender, EventArgs e) {
        if(titleChanged != null)
            titleChanged(this, e);
    }

    private void OnNavigated(object sender, WebBrowserNavigatedEventArgs e) {
        try {
            // AbsoluteUri throws for a relative Uri; the catch leaves the box unchanged in that
            // case.
            txtAddress.Text = e.Url.AbsoluteUri;
        } catch(Exception) {
        }
    }

    private void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e) {
        try {
            // The address box is set again when loading finishes, so it holds the url of the last
            // document reported as completed.
            txtAddress.Text = e.Url.AbsoluteUri;
        } catch(Exception) {
        }
    }

    private void OnCanGoForwardChanged(object sender, EventArgs e) {
        mnuForward.Enabled = browser.CanGoForward;
    }
    private void OnCanGoBackChanged(object sender, EventArgs e) {
        mnuBack.Enabled = browser.CanGoBack;
    }

    private void OnBackClick(object sender, EventArgs e) {
        browser.GoBack();
    }
    private void OnForwardClick(object sender, EventArgs e) {
        browser.GoForward();
    }
    private void OnStopClick(object sender, EventArgs e) {
        browser.Stop();
    }
    private void OnRefreshClick(object sender, EventArgs e) {
        browser.Refresh();
    }
    private void OnAddressKeyDown(object sender, KeyEventArgs e) {
        // Enter navigates to the typed text, and marking the key handled stops further processing
        // of it.
        if(e.KeyCode == Keys.Return) {
            e.Handled = true;
            browser.Navigate(txtAddress.Text);
        }
    }

    /// <summary> Navigate to the given message's link </summary>
    public bool FromFeedItem(Item item) {
        if(item == null)
            return false;
        currentUrl = item.Link;
        txtAddress.Text = currentUrl;
        browser.Navigate(currentUrl);
        return true;
    }
    /// <summary> Navigate to the specified url </summary>
    public bool FromWebPage(string url) {
        // A null or empty url returns false and nothing is navigated.
        if(url == null || url.Length < 1)
            return false;
        currentUrl = url;
        txtAddress.Text = currentUrl;
        browser.Navigate(currentUrl);
        return true;
    }
    /// <summary> Show the specified html </summary>
    public bool FromHtmlText(string html) {
        if(html == null || html.Length < 1)
            return false;
        currentUrl = string.Empty;
        // The address box keeps its previous text, because no url is set here.
        browser.DocumentText = html;
        return true;
    }

    private void ResizeAddressBox() {
        try {
            // The box fills the space right of the label less a 4-pixel margin, e.g. a 658-wide
            // toolbar with the label ending at 150 gives 504. A result of zero or less leaves the
            // box unchanged.
            int width = toolRoot.Width - lblAddress.Bounds.Right - 4;
            if(width > 0) {
                txtAddress.Size = new System.Drawing.Size(width, txtAddress.Height);
                // The hosted TextBox is set as well, so its width matches the item's width.
                txtAddress.TextBox.Width = width;
            }
        } catch(Exception) {
        }
    }
}
}
