/*
 * A WinForms user control that shows one feed item, with a summary strip across the top and an
 * embedded web browser below it that displays HTML rendered from the item. Navigation to any URL
 * with a host is cancelled and passed to OpenWebPage subscribers instead, and new browser windows
 * are refused. Status-text changes in the browser are passed on to subscribers. FromFeedItem binds
 * the item to the strip, then renders it, and clears the page whenever the item is null or binding
 * or rendering fails.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using MELSALIO.RSS.Classes.IO;
using MELSALIO.RSS.Classes.Localization;
using MELSALIO.RSS.Forms.Handlers;

namespace MELSALIO.RSS.Forms {
public sealed class ViewFeedItem : System.Windows.Forms.UserControl, ILocalizeWindow {
	// Bookkeeping
	private System.ComponentModel.IContainer components;
	// Gui Variables
	private System.Windows.Forms.WebBrowser webBrowser;
	private System.Windows.Forms.Label borderLabel;
	private SummaryStrip summaryStrip;
	private System.Windows.Forms.Label separatorLabel;
	// State variables
	private OpenWebPageHandler linkClicked;
	private System.EventHandler statusTextChanged;
	private Item currentItem; // Current article
	private HtmlRenderer htmlRenderer = new HtmlRenderer();

    // Constructor and destructors
	public ViewFeedItem(){
		InitializeComponent();
		// Script errors in rendered item HTML are kept from raising browser error dialogs.
		webBrowser.ScriptErrorsSuppressed = true;
		webBrowser.NewWindow += new System.ComponentModel.CancelEventHandler(OnNewWindow);
        webBrowser.StatusTextChanged += new System.EventHandler(OnStatusTextChanged);
        webBrowser.Navigating += new WebBrowserNavigatingEventHandler(OnNavigating);
	}
	protected override void Dispose(bool disposing) {
		// Clean up any resources being used.
		if(disposing && (components != null))
			components.Dispose();
		base.Dispose(disposing);
	}
	private void InitializeComponent() {
		// Setup our GUI stuff
		this.webBrowser = new System.Windows.Forms.WebBrowser();
		this.borderLabel = new System.Windows.Forms.Label();
		this.separatorLabel = new System.Windows.Forms.Label();
		this.summaryStrip = new SummaryStrip();
		this.SuspendLayout();
		// 
		// webBrowser
		// 
		this.webBrowser.AllowWebBrowserDrop = false;
		this.webBrowser.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.webBrowser.Location = new System.Drawing.Point(1, 40);
		this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
		this.webBrowser.Name = "webBrowser";
		this.webBrowser.Size = new System.Drawing.Size(597, 368);
		this.webBrowser.TabIndex = 5;
		//
		// borderLabel
		//
		this.borderLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.borderLabel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.borderLabel.Location = new System.Drawing.Point(0, 0);
		this.borderLabel.Name = "borderLabel";
		this.borderLabel.Size = new System.Drawing.Size(599, 409);
		this.borderLabel.TabIndex = 4;
		// 
		// separatorLabel
		// 
		this.separatorLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.separatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.separatorLabel.Location = new System.Drawing.Point(-4, 39);
		this.separatorLabel.Name = "separatorLabel";
		this.separatorLabel.Size = new System.Drawing.Size(603, 1);
		this.separatorLabel.TabIndex = 7;
		// 
		// summaryStrip
		// 
		this.summaryStrip.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.summaryStrip.Location = new System.Drawing.Point(2, 2);
		this.summaryStrip.Name = "summaryStrip";
		this.summaryStrip.Size = new System.Drawing.Size(595, 34);
		this.summaryStrip.TabIndex = 6;
		// 
		// ViewFeedItem
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.separatorLabel);
		this.Controls.Add(this.summaryStrip);
		this.Controls.Add(this.webBrowser);
		this.Controls.Add(this.borderLabel);
		this.Name = "ViewFeedItem";
		this.Size = new System.Drawing.Size(599, 409);
		this.ResumeLayout(false);
	}

	// Events and status
	public event OpenWebPageHandler OpenWebPage {
		add { linkClicked += value; }
		remove { linkClicked -= value; }
	}
	public event System.EventHandler StatusTextChanged {
		add { statusTextChanged += value; }
		remove { statusTextChanged -= value; }
	}

	public string StatusText {
		get { return webBrowser.StatusText; }
	}
	/// <summary>
	/// Only the strip's text is refreshed; the page already shown is not rendered again.
	/// </summary>
	public void OnLocalize() {
		summaryStrip.RefreshLocalizedText();
	}

	// Hooks
	private void OnNavigating(object sender, WebBrowserNavigatingEventArgs e) {
		// Open link?
		if(e.Url.AbsoluteUri.ToLower() != "about:blank" && e.Url.Host != null && e.Url.Host.Length >= 1){
			// about:blank, which setting DocumentText loads, and host-less URLs stay in the
			// browser; anything with a host, such as an http link, is cancelled here.
			e.Cancel = true;
			if(linkClicked != null)
				linkClicked(e.Url.AbsoluteUri);
		} else {
			e.Cancel = false;
		}
	}
	private void OnStatusTextChanged(object sender, System.EventArgs e) {
		// Re-raised with this control as sender, so handlers can read StatusText from it.
		if(statusTextChanged != null)
			statusTextChanged(this, e);
	}
	private void OnNewWindow(object sender, System.ComponentModel.CancelEventArgs e) {
		// No new windows here, we're just a browser!
		e.Cancel = true;
	}

	// Functions
	public bool FromFeedItem(Item item) {
		if(item == null) {
			// currentItem is left holding the previously shown item.
			summaryStrip.BindItem(item);
			webBrowser.DocumentText = string.Empty;
			return false;
		}
		// Switch state
		currentItem = item;
		// Update information
		if(!summaryStrip.BindItem(item)){
			webBrowser.DocumentText = string.Empty;
			return false;
		}
		// Browse or re-format it
		string html = htmlRenderer.Render(item);
		// An empty rendering counts as failure, the same as a failed bind.
		if(html == null || html.Length < 1) {
			webBrowser.DocumentText = string.Empty;
			return false;
		}
		// Done!
		webBrowser.DocumentText = html;
		return true;
	}
}
}
