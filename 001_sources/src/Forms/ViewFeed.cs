using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Drawing;

using MELSALIO.RSS.Classes;
using MELSALIO.RSS.Classes.IO;
using MELSALIO.RSS.Classes.Reader;
using MELSALIO.RSS.Classes.Localization;

using MELSALIO.RSS.Controls;
using MELSALIO.RSS.Forms.Handlers;

namespace MELSALIO.RSS.Forms
{
    public partial class ViewFeed : UserControl, ILocalizeWindow
    {
        private AutoFocusControl m_oAutofocus;

        public ViewFeed()
        {
            InitializeComponent();

            m_oAutofocus = new AutoFocusControl(this.listViewItems);
            this.viewFeedItem1.OpenWebPage += viewFeedItem1_OpenWebPage;
            this.viewFeedItem1.StatusTextChanged += viewFeedItem1_StatusTextChanged;
        }

        public event OpenArticleHandler OpenArticle;
        public event OpenWebPageHandler OpenWebPage;

        public event EventHandler StatusTextChanged;

        public string StatusText
        {
            get { return viewFeedItem1.StatusText; }
        }

        private Feeds m_oFeeds = new Feeds();

        #region Generic

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.SuspendLayout();

            try
            {
                this.splitContainer1.SplitterDistance = Options.Main.WindowSplitterHorizontal;
            } catch { }

            this.ResumeLayout();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Update toolstrip width
            this.UpdateToolStrip();
        }
        #endregion

        #region Localization

        public void OnLocalize()
        {
            this.SuspendLayout();

            try
            {
                Localizer l = Localizer.Main;

                this.columnTitle.Text = l.Get("Forms-Reader-Views-Feed-List-Title", "Title");
                this.columnDate.Text = l.Get("Forms-Reader-Views-Feed-List-Date", "Date");
                this.columnAuthor.Text = l.Get("Forms-Reader-Views-Feed-List-Author", "Author");

                this.toolStripLabelFilter.Text = l.Get("Forms-Reader-Views-Feed-Tools-Filter", "Filter");

                this.toolStripButtonMarkAsRead.Text = l.Get("Forms-Reader-Views-Feed-Tools-MarkAsRead-Title", "");
                this.toolStripButtonMarkAsRead.ToolTipText = l.Get("Forms-Reader-Views-Feed-Tools-MarkAsRead-Tip", "Mark selected messages as Read");
                this.toolStripButtonMarkAsUnread.Text = l.Get("Forms-Reader-Views-Feed-Tools-MarkAsUnread-Title", "");
                this.toolStripButtonMarkAsUnread.ToolTipText = l.Get("Forms-Reader-Views-Feed-Tools-MarkAsUnread-Tip", "Mark selected messages as Unread");
                this.toolStripButtonViewArticle.Text = l.Get("Forms-Reader-Views-Feed-Tools-ViewArticle-Title", "View Article");
                this.toolStripButtonViewArticle.ToolTipText = l.Get("Forms-Reader-Views-Feed-Tools-ViewArticle-Tip", "View original article");
                this.toolStripButtonSend.Text = l.Get("Forms-Reader-Views-Feed-Tools-Send-Title", "Send");
                this.toolStripButtonSend.ToolTipText = l.Get("Forms-Reader-Views-Feed-Tools-Send-Tip", "Send article URL to friends via Mail, Facebook, Twitter...");
                this.toolStripButtonSendMail.Text = l.Get("Forms-Reader-Views-Feed-Tools-Send-AsMail", "As E-Mail...");
                this.toolStripButtonSendFacebook.Text = l.Get("Forms-Reader-Views-Feed-Tools-Send-ToFacebook", "To Facebook...");
                this.toolStripButtonSendTwitter.Text = l.Get("Forms-Reader-Views-Feed-Tools-Send-ToTwitter", "To Twitter...");
                this.toolStripButtonSendStumbleupon.Text = l.Get("Forms-Reader-Views-Feed-Tools-Send-ToStumbleupon", "To Stumbleupon...");

                this.contextMenuFeedItemMarkAsRead.Text = l.Get("Forms-Reader-Views-Feed-Menu-MarkAsRead", "Mark as Read");
                this.contextMenuFeedItemMarkAsUnread.Text = l.Get("Forms-Reader-Views-Feed-Menu-MarkAsUnread", "Mark as Unread");
                this.contextMenuFeedItemDelete.Text = l.Get("Forms-Reader-Views-Feed-Menu-Delete", "Delete");
                this.contextMenuFeedItemViewArticle.Text = l.Get("Forms-Reader-Views-Feed-Menu-ViewArticle", "View Article");
                this.contextMenuFeedItemSend.Text = l.Get("Forms-Reader-Views-Feed-Menu-Send", "Send Article");
                this.contextMenuFeedItemSendMail.Text = l.Get("Forms-Reader-Views-Feed-Tools-Send-AsMail", "As E-Mail...");
                this.contextMenuFeedItemSendFacebook.Text = l.Get("Forms-Reader-Views-Feed-Tools-Send-ToFacebook", "To Facebook...");
                this.contextMenuFeedItemSendTwitter.Text = l.Get("Forms-Reader-Views-Feed-Tools-Send-ToTwitter", "To Twitter...");
                this.contextMenuFeedItemSendStumbleupon.Text = l.Get("Forms-Reader-Views-Feed-Tools-Send-ToStumbleupon", "To Stumbleupon...");
            }
            catch { }

            this.UpdateStatus();
            this.UpdateToolStrip();
            this.ResumeLayout();

            // Localize rest
            this.viewFeedItem1.OnLocalize();
        }
#endregion

        #region Forms & Bool Events

        bool m_bBusy = false;

        // Filter the littles too much, after writing wait a little
        private void timerFilter_Tick(object sender, EventArgs e)
        {
            this.timerFilter.Enabled = false;
            RefreshStructure();
        }

        // Case somes selection isn't possible now (busy), delay a littles and try again
        private void timerSelection_Tick(object sender, EventArgs e)
        {
            this.timerSelection.Enabled = false;

            try
            {
                Feed oFeed = null;
                Item oItem = null;

                if (false == GetSelectedItem(out oFeed, out oItem))
                    return;

                this.viewFeedItem1.FromFeedItem(oItem);
            }
            catch
            {
            }
        }

        #endregion

        #region Child Events

        void viewFeedItem1_StatusTextChanged(object sender, EventArgs e)
        {
            if (this.StatusTextChanged != null)
                this.StatusTextChanged(this, null);
        }

        void viewFeedItem1_OpenWebPage(string strUrl)
        {
            if (this.OpenWebPage != null)
                this.OpenWebPage(strUrl);
        }
        #endregion
#region Control Events

        private void listViewItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bBusy)
                return;

            this.timerSelection.Enabled = true;
        }

        private void listViewItems_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Handle Ctrl-A , MSDN said it's supported from ListView already.
            // But not seems.
            if (e.KeyCode == Keys.A && e.Control == true && e.Alt == false && e.Shift == false)
            {
                this.timerSelection.Enabled = false;
                this.m_bBusy = true;

                this.listViewItems.BeginUpdate();

                for (int i = 0; i < this.listViewItems.Items.Count; i++)
                    this.listViewItems.Items[i].Selected = true;

                this.listViewItems.EndUpdate();
                this.m_bBusy = false;
            }
        }

        private void toolStripTextBoxSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
            }
        }

        private void toolStripTextBoxSearch_TextChanged(object sender, EventArgs e)
        {
            timerFilter.Enabled = false;
            timerFilter.Enabled = true;
        }
        #endregion
#region ToolStrip Events

        private void toolStripButtonMarkAsUnread_Click(object sender, EventArgs e)
        {
            contextMenuFeedItemMarkAsUnread_Click(sender, e);
        }

        private void toolStripButtonMarkAsRead_Click(object sender, EventArgs e)
        {
            contextMenuFeedItemMarkAsRead_Click(sender, e);
        }

        private void toolStripButtonViewArticle_Click(object sender, EventArgs e)
        {
            contextMenuFeedItemOpenOriginalArticle_Click(sender, e);
        }

        private void toolStripButtonSendMail_Click(object sender, EventArgs e)
        {
            contextMenuFeedItemSendMail_Click(sender, e);
        }
        #endregion
#region Menu Events

        private void contextMenuFeedItem_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (listViewItems.SelectedItems.Count == 1)
                {
                    Feed oFeed = null;
                    Item oItem = null;

                    if (false == GetSelectedItem(out oFeed, out oItem))
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (oItem.IsUnread == true)
                    {
                        contextMenuFeedItemMarkAsUnread.Enabled = false;
                        contextMenuFeedItemMarkAsRead.Enabled = true;
                    }
                    else
                    {
                        contextMenuFeedItemMarkAsUnread.Enabled = true;
                        contextMenuFeedItemMarkAsRead.Enabled = false;
                    }
                }
                else if (listViewItems.SelectedItems.Count > 1)
                {
                    contextMenuFeedItemMarkAsUnread.Enabled = true;
                    contextMenuFeedItemMarkAsRead.Enabled = true;
                }
                else
                {
                    contextMenuFeedItemMarkAsUnread.Enabled = false;
                    contextMenuFeedItemMarkAsRead.Enabled = false;
                }
            }
            catch {}
        }

        private void contextMenuFeedItemOpenOriginalArticle_Click(object sender, EventArgs e)
        {
            if (this.OpenArticle == null)
                return;

            try
            {
                Feed oFeed = null;
                Item oItem = null;

                if (false == GetSelectedItem(out oFeed, out oItem))
                    return;

                this.OpenArticle(oItem);
                oItem.IsUnread = false;
                oFeed.OnChanged(false);
            }
            catch
            {
            }
        }

        private void contextMenuFeedItemMarkAsRead_Click(object sender, EventArgs e)
        {
            Feed oFeed = null;
            Item oItem = null;

            for (int i = 0; i < listViewItems.SelectedIndices.Count; i++)
            {
                try
                {
                    if (false == GetSelectedItem(listViewItems.SelectedIndices[i], out oFeed, out oItem))
                        continue;

                    oItem.IsUnread = false;
                    oFeed.OnChanged(false);
                }
                catch
                {
                }
            }
        }

        private void contextMenuFeedItemMarkAsUnread_Click(object sender, EventArgs e)
        {
            Feed oFeed = null;
            Item oItem = null;

            for (int i = 0; i < listViewItems.SelectedIndices.Count; i++)
            {
                try
                {
                    if (false == GetSelectedItem(listViewItems.SelectedIndices[i], out oFeed, out oItem))
                        continue;

                    oItem.IsUnread = true;
                    oFeed.OnChanged(false);
                }
                catch
                {
                }
            }
        }

        private void contextMenuFeedItemDelete_Click(object sender, EventArgs e)
        {
            if (this.listViewItems.SelectedIndices.Count < 1)
                return;

            Feed oFeed = null;
            Item oItem = null;

            // Confirm Delete
            string message = Localizer.Main.Get("Messages-Contents-DeleteItems", "Are you sure you want to delete selected \"#ITEMS#\" items?");
            message = message.Replace("#ITEMS#", this.listViewItems.SelectedIndices.Count.ToString());

            string title = Localizer.Main.Get("Messages-Titles-Confirm", "Confirmation");
            if (MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            
            for (int i = 0; i < listViewItems.SelectedIndices.Count; i++)
            {
                try
                {
                    if (false == GetSelectedItem(listViewItems.SelectedIndices[i], out oFeed, out oItem))
                        continue;

                    Point p = oFeed.File.Channels.FindItemByItem(oItem);
                    if (p.X < 0 || p.Y < 0)
                        break;

                    oFeed.File.Channels[p.X].ItemRemove(oItem);
                    oFeed.OnChanged(true);
                }
                catch
                {
                }
            }
        }

        private void contextMenuFeedItemSendMail_Click(object sender, EventArgs e)
        {
            try
            {
                Feed oFeed = null;
                Item oItem = null;

                if (false == GetSelectedItem(out oFeed, out oItem))
                    return;

                MELSALIO.Classes.IO.MailStarter s = new MELSALIO.Classes.IO.MailStarter();
                s.StartMail("", "", "", oItem.Title, oItem.Link, "");
            }
            catch { }
        }

        private void contextMenuFeedItemSendFacebook_Click(object sender, EventArgs e)
        {
            this.OpenExternalUrl("http://www.facebook.com/sharer.php?u=#URL#&t=#TITLE#", Int32.MaxValue);
        }

        private void contextMenuFeedItemSendTwitter_Click(object sender, EventArgs e)
        {
            this.OpenExternalUrl("http://twitter.com/home?status=#URL#%20#TITLE#", 130);
        }

        private void contextMenuFeedItemSendStumbleupon_Click(object sender, EventArgs e)
        {
            this.OpenExternalUrl("http://www.stumbleupon.com/submit?url=#URL#&title=#TITLE#", Int32.MaxValue);
        }
        #endregion

        private void UpdateStatus()
        {
            if (this.listViewItems.Items.Count > 0)
            {
                this.labelStatusAnimate.Visible = false;
                return;
            }

            if (this.toolStripTextBoxSearch.Text != null && this.toolStripTextBoxSearch.Text.Length > 0)
            {
                string str = Localizer.Main.Get("Forms-Reader-Views-Feed-Status-Filter", "Filter: #FILTER#\r\nNo messages found");
                str = str.Replace("#FILTER#", this.toolStripTextBoxSearch.Text);
                this.labelStatusAnimate.Text = str;
            }
            else
            {
                this.labelStatusAnimate.Text = Localizer.Main.Get("Forms-Reader-Views-Feed-Status-NoMessages", "No messages");
            }

            this.labelStatusAnimate.Visible = true;
        }

        #region Public Methods

        public void OptionsSave()
        {
            try
            {
                Options.Main.WindowSplitterHorizontal = this.splitContainer1.SplitterDistance;
            }
            catch { }
        }
        public bool FromFeed(Feed oFeed)
        {
            if (oFeed == null)
                return false;

            m_oFeeds.Clear();
            m_oFeeds.Add(oFeed);

            RefreshStructure();

            return true;
        }
        public bool FromFolder(Folder oFolder)
        {
            if (oFolder == null)
                return false;

            m_oFeeds.Clear();
            List<Folder> oFolders = new List<Folder>();
            oFolders.Add(oFolder);

            for (int i = 0; i < oFolders.Count; i++)
            {
                for (int j = 0; j < oFolders[i].Folders.Count; j++)
                    oFolders.Add(oFolders[i].Folders[j]);

                for (int j = 0; j < oFolders[i].Feeds.Count; j++)
                    m_oFeeds.Add(oFolders[i].Feeds[j]);
            }

            RefreshStructure();

            return true;
        }
        public void RefreshStyle()
        {
            this.listViewItems.BeginUpdate();

            for (int i = 0; i < this.listViewItems.Items.Count; i++)
            {
                ListViewSetFeedItemStyle(listViewItems.Items[i], listViewItems.Items[i].Tag as Item);
            }

            this.listViewItems.EndUpdate();
            this.listViewItems.Invalidate();
        }
        public void RefreshStructure()
        {
            // Get current selected feed
            this.listViewItems.BeginUpdate();

            Feed oSelFeed = null;
            Item oSelItem = null;

            GetSelectedItem(out oSelFeed, out oSelItem);

            bool selected = false;

            this.listViewItems.Groups.Clear();
            this.listViewItems.Items.Clear();
            
            for (int i = 0; i < m_oFeeds.Count; i++)
            {
                Feed oFeed = m_oFeeds[i];
                if (oFeed == null || oFeed.Title.Length < 1)
                    continue;

                ListViewGroup oGroup = new ListViewGroup(oFeed.Title);
                oGroup.Tag = oFeed;

                this.listViewItems.Groups.Add(oGroup);
                
                MELSALIO.RSS.Classes.IO.Items oItems = oFeed.GetItems();
                for (int j = 0; j < oItems.Count; j++)
                {
                    Item oItem = oItems[j];
                    if (oItem == null || oItem.IsVisible == false || oItem.Title.Length < 1)
                        continue;

                    bool bFilterCheck = false;

                    // Filter
                    if (this.toolStripTextBoxSearch.Text != null && this.toolStripTextBoxSearch.Text.Length > 0)
                    {
                        // Title
                        if (bFilterCheck == false)
                            bFilterCheck = oItem.Title.IndexOf(this.toolStripTextBoxSearch.Text, StringComparison.InvariantCultureIgnoreCase) >= 0;

                        // Author
                        if (bFilterCheck == false)
                            bFilterCheck = oItem.Author.IndexOf(this.toolStripTextBoxSearch.Text, StringComparison.InvariantCultureIgnoreCase) >= 0;

                        // Date
                        if (bFilterCheck == false)
                            bFilterCheck = oItem.Date.IndexOf(this.toolStripTextBoxSearch.Text, StringComparison.InvariantCultureIgnoreCase) >= 0;

                        // Description
                        if (bFilterCheck == false)
                            bFilterCheck = oItem.Description.IndexOf(this.toolStripTextBoxSearch.Text, StringComparison.InvariantCultureIgnoreCase) >= 0;
                    }
                    else
                    {
                        bFilterCheck = true;
                    }

                    if (bFilterCheck)
                    {
                        ListViewItem lItem = new ListViewItem(oItem.Title);
                        lItem.ImageIndex = 0;
                        lItem.StateImageIndex = 0;
                        lItem.SubItems.Add(oItem.Date);
                        lItem.SubItems.Add(oItem.Author);
                        lItem.Tag = oItem; 
                        lItem.Group = oGroup;

                        this.listViewItems.Items.Add(lItem);

                        ListViewSetFeedItemStyle(lItem, oItem);

                        // Select previous selected one.
                        if (oItem == oSelItem && oFeed == oSelFeed)
                        {
                            lItem.Selected = true;
                            selected = true;
                        }
                    }
                }
            }

            // Selection is failed, but there are items
            if (selected == false && this.listViewItems.Items.Count > 0 && this.listViewItems.SelectedItems.Count < 1)
            {
                this.listViewItems.Items[0].Selected = true;
            }

            // No item
            if (this.listViewItems.Items.Count < 1)
            {
                this.viewFeedItem1.FromFeedItem(null);
            }
            else
            {
                this.listViewItems.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);
            }
       
            this.listViewItems.EndUpdate();
            
            // If we have any item selected, ensure it's visible
            if (this.listViewItems.SelectedItems.Count > 0)
                this.listViewItems.SelectedItems[0].EnsureVisible();

            // No item
            if (this.listViewItems.Items.Count < 1)
                this.viewFeedItem1.FromFeedItem(null);

            // Check have we any item in list
            this.UpdateStatus();
            
            listViewItems.Invalidate();
        }
        #endregion

        #region Private Methods

        // Set style of a item
        private void ListViewSetFeedItemStyle(ListViewItem oItem, Item oFeedItem)
        {
            if (oFeedItem == null || oItem == null)
                return;

            if (oFeedItem.IsUnread)
            {
                oItem.Font = new Font(this.listViewItems.Font, FontStyle.Bold);
            }
            else
            {
                oItem.Font = this.listViewItems.Font;
            }
        }

        // Tag of groups is Feed : e.Item.Group.Tag
        // Tag of items is Item : e.Item.Tag

        // Gets selected feed, and item
        // If more selected, gets first focused item
        private bool GetSelectedItem(out Feed oFeed, out Item oItem)
        {
            // Check some valid types etc.
            oFeed = null;
            oItem = null;

            // No item selected
            if (listViewItems.SelectedItems.Count < 1)
                return false;

            int nIndex = 0;

            // Get focused item
            for (int i = 0; i < listViewItems.SelectedItems.Count; i++)
            {
                if (listViewItems.SelectedItems[i].Focused == true)
                {
                    nIndex = i;
                    break;
                }
            }

            if (listViewItems.SelectedItems[nIndex] == null || listViewItems.SelectedItems[nIndex].Tag == null)
                return false;

            if (listViewItems.SelectedItems[nIndex].Group == null || listViewItems.SelectedItems[nIndex].Group.Tag == null)
                return false;

            if (listViewItems.SelectedItems[nIndex].Tag.GetType() != typeof(Item))
                return false;

            if (listViewItems.SelectedItems[nIndex].Group.Tag.GetType() != typeof(Feed))
                return false;

            oFeed = listViewItems.SelectedItems[nIndex].Group.Tag as Feed;
            oItem = listViewItems.SelectedItems[nIndex].Tag as Item;

            return true;
        }
        private bool GetSelectedItem(int nIndex, out Feed oFeed, out Item oItem)
        {
            // Check some valid types etc.
            oFeed = null;
            oItem = null;

            if (listViewItems.Items[nIndex] == null || listViewItems.Items[nIndex].Tag == null)
                return false;

            if (listViewItems.Items[nIndex].Group == null || listViewItems.Items[nIndex].Group.Tag == null)
                return false;

            if (listViewItems.Items[nIndex].Tag.GetType() != typeof(Item))
                return false;

            if (listViewItems.Items[nIndex].Group.Tag.GetType() != typeof(Feed))
                return false;

            oFeed = listViewItems.Items[nIndex].Group.Tag as Feed;
            oItem = listViewItems.Items[nIndex].Tag as Item;

            return true;
        }

        // Update toolstrip width
        private void UpdateToolStrip()
        {
            try
            {
                int d = (this.toolStripSettings.Width - this.toolStripLabelFilter.Bounds.Right) - 4;
                if (d > 0)
                {
                    this.toolStripTextBoxSearch.Size = new System.Drawing.Size(d, this.toolStripTextBoxSearch.Height);
                    this.toolStripTextBoxSearch.TextBox.Width = d;
                }
            }
            catch {}
        }

        void OpenExternalUrl(string sUrl, int nMaxLength)
        {
            try
            {
                Feed oFeed = null;
                Item oItem = null;

                if (false == GetSelectedItem(out oFeed, out oItem))
                    return;

                string sOutput = sUrl;
                for (int i = 0; i < 2; i++)
                {
                    sOutput = sUrl;

                    if (0 == i)
                    {
                        string sTitle = oItem.Title;
                        if (oItem.Link.Length + oItem.Title.Length > nMaxLength)
                            sTitle = sTitle.Substring(0, Math.Max(0, nMaxLength - oItem.Link.Length));

                        sOutput = sOutput.Replace("#TITLE#", System.Uri.EscapeDataString(sTitle));
                        sOutput = sOutput.Replace("#URL#", System.Uri.EscapeDataString(oItem.Link));
                    }
                    else if (1 == i)
                    {
                        sOutput = sOutput.Replace("#TITLE#", "");
                        sOutput = sOutput.Replace("#URL#", System.Uri.EscapeDataString(oItem.Link));
                    }

                    if (this.OpenWebPage != null)
                    {
                        this.OpenWebPage(sOutput);
                        break;
                    }
                    else
                    {
                        if (sOutput.Length < 250)
                        {
                            MELSALIO.Classes.IO.ProcessLauncher.Launch(sOutput);
                            break;
                        }
                    }
                }
            }
            catch { }
        }
        #endregion
    }
}
