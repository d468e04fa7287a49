/*
 * Dialog for adding or editing a feed: the caller sets the Feed properties and FeedEdit, shows the
 * form, and reads the properties back after an OK result. OnLoad pushes the stored values into the
 * controls and then calls OnLocalize, which rewrites all texts and rebuilds both combo boxes while
 * keeping their selections. The four Index methods translate between combo positions and
 * UpdateInfo.Types or the Feed history constants, so their case order must stay in step with the
 * item order in OnLocalize. Cancel leaves the stored values as they were.
 */
using System;
using System.Windows.Forms;
using MELSALIO.RSS.Classes.Localization;
using MELSALIO.RSS.Classes.Reader;

namespace MELSALIO.RSS.Forms
{
    public partial class FormEditFeed : Form, ILocalizeWindow
    {

        private string m_strTitle = "";
        private string m_strUrl = "";
        private UpdateInfo.Types m_eUpdateType = UpdateInfo.Types.Default;
        private int m_nHistory = Feed.c_nKeepDefault;
        /// <summary>
        /// Chooses between edit and add mode; read in OnLoad and OnLocalize, so it must be set
        /// before the form is shown.
        /// </summary>
        private bool m_bEdit = false;

        public bool FeedEdit
        {
            get
            {
                return m_bEdit;
            }
            set
            {
                m_bEdit = value;
            }
        }

        public string FeedTitle
        {
            get
            {
                return m_strTitle;
            }
            set
            {
                m_strTitle = value;
            }
        }

        public string FeedUrl
        {
            get
            {
                return m_strUrl;
            }
            set
            {
                m_strUrl = value;
            }
        }

        public UpdateInfo.Types FeedUpdateType
        {
            get
            {
                return m_eUpdateType;
            }
            set
            {
                m_eUpdateType = value;
            }
        }

        /// <summary>
        /// Expected to hold c_nKeepDefault, c_nKeepAll or c_nKeepRecent; any other value shows as
        /// the default entry.
        /// </summary>
        public int FeedHistory
        {
            get
            {
                return m_nHistory;
            }
            set
            {
                m_nHistory = value;
            }
        }

        public FormEditFeed()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Null values are turned into empty strings before use, so the properties may be set
            // to null.
            if (m_strTitle == null) m_strTitle = "";
            this.textBoxName.Text = m_strTitle;

            if (m_strUrl == null) m_strUrl = "";
            this.textBoxAddress.Text = m_strUrl;

            // Selections are made before OnLocalize so it has an index to restore after rebuilding
            // the item lists.
            this.comboBoxHistory.SelectedIndex = IndexFromHistory(m_nHistory);
            this.comboBoxRefresh.SelectedIndex = IndexFromUpdateType(m_eUpdateType);

            // These titles are overwritten at once by OnLocalize and only remain if its first
            // lookup throws.
            if (m_bEdit)
            {
                this.Text = "Feed Properties";
            }
            else
            {
                this.Text = "Add Feed";
            }

            OnLocalize();
        }

        /// <summary>
        /// Rewrites every visible string through the Localizer, each call pairing a key with the
        /// same English text the designer uses. Can be called again while the form is open; combo
        /// selections survive because each index is saved before its list is cleared and restored
        /// if still in range.
        /// </summary>
        public void OnLocalize()
        {
            this.SuspendLayout();
            try
            {
                if (m_bEdit)
                {
                    this.Text = Localizer.Main.Get("Forms-Reader-Properties-Feed-Title-Edit", "Feed Properties");
                    this.buttonOK.Text = Localizer.Main.Get("Forms-Reader-Properties-Feed-OK-Edit", "OK");
                }
                else
                {
                    this.Text = Localizer.Main.Get("Forms-Reader-Properties-Feed-Title-Add", "Add Feed");
                    this.buttonOK.Text = Localizer.Main.Get("Forms-Reader-Properties-Feed-OK-Add", "OK");
                    // In add mode the name box is reset to the localized default name, so a
                    // FeedTitle supplied before showing does not appear there.
                    this.textBoxName.Text = Localizer.Main.Get("Forms-Reader-Properties-Feed-NewFeed", "New Feed");
                }

                this.labelAddress.Text = Localizer.Main.Get("Forms-Reader-Properties-Feed-Address", "Address");
                this.labelName.Text = Localizer.Main.Get("Forms-Reader-Properties-Feed-Name", "Name");

                this.labelHistory.Text = Localizer.Main.Get("Forms-Reader-Properties-Feed-History", "Messages history size");
                this.labelRefresh.Text = Localizer.Main.Get("Forms-Reader-Properties-Feed-Refresh", "Messages update interval");
                this.buttonSetDefaults.Text = Localizer.Main.Get("Forms-Reader-Properties-Feed-ChangeDefaults", "Change Default Values...");

                this.buttonCancel.Text = Localizer.Main.Get("Forms-Reader-Properties-Feed-Cancel", "Cancel");

                int nRefreshIndex = this.comboBoxRefresh.SelectedIndex;
                this.comboBoxRefresh.BeginUpdate();
                // Clearing the items also clears the selection, which is why the index was saved
                // first.
                this.comboBoxRefresh.Items.Clear();
                this.comboBoxRefresh.Items.Add(Localizer.Main.Get("Forms-Reader-Options-Updates-Default", "[Default value]"));
                this.comboBoxRefresh.Items.Add(Localizer.Main.Get("Forms-Reader-Options-Updates-Manual", "Manual refresh"));
                this.comboBoxRefresh.Items.Add(Localizer.Main.Get("Forms-Reader-Options-Updates-Minute5", "Every 5 minutes"));
                this.comboBoxRefresh.Items.Add(Localizer.Main.Get("Forms-Reader-Options-Updates-Minute15", "Every 15 minutes"));
                this.comboBoxRefresh.Items.Add(Localizer.Main.Get("Forms-Reader-Options-Updates-Minute30", "Every 30 minutes"));
                this.comboBoxRefresh.Items.Add(Localizer.Main.Get("Forms-Reader-Options-Updates-Hour1", "Every hour"));
                this.comboBoxRefresh.Items.Add(Localizer.Main.Get("Forms-Reader-Options-Updates-Hour3", "Every 3 hours"));
                this.comboBoxRefresh.Items.Add(Localizer.Main.Get("Forms-Reader-Options-Updates-Hour6", "Every 6 hours"));
                this.comboBoxRefresh.Items.Add(Localizer.Main.Get("Forms-Reader-Options-Updates-Hour12", "Every 12 hours"));
                this.comboBoxRefresh.Items.Add(Localizer.Main.Get("Forms-Reader-Options-Updates-Hour24", "Once a day"));
                // With ten items, a saved index from 0 to 9 is restored; -1, meaning nothing was
                // selected, leaves the list unselected.
                if (nRefreshIndex >= 0 && nRefreshIndex < this.comboBoxRefresh.Items.Count)
                    this.comboBoxRefresh.SelectedIndex = nRefreshIndex;
                this.comboBoxRefresh.EndUpdate();

                int nHistoryIndex = this.comboBoxHistory.SelectedIndex;
                this.comboBoxHistory.BeginUpdate();
                this.comboBoxHistory.Items.Clear();
                this.comboBoxHistory.Items.Add(Localizer.Main.Get("Forms-Reader-Options-History-Default", "[Default value]"));
                this.comboBoxHistory.Items.Add(Localizer.Main.Get("Forms-Reader-Options-History-All", "Keep all messages"));
                this.comboBoxHistory.Items.Add(Localizer.Main.Get("Forms-Reader-Options-History-Recent", "Keep only recent messages"));
                if (nHistoryIndex >= 0 && nHistoryIndex < this.comboBoxHistory.Items.Count)
                    this.comboBoxHistory.SelectedIndex = nHistoryIndex;
                this.comboBoxHistory.EndUpdate();
                
            }
            catch
            { }
            // Runs outside the try, so layout resumes even when a lookup throws.
            this.ResumeLayout();
        }

        /// <summary>
        /// Opens the reader options modally, offset 32 pixels right and down from this dialog, with
        /// history clearing turned off. This form is in Localizer.Main.Windows only while that
        /// dialog is open.
        /// </summary>
        private void buttonSetDefaults_Click(object sender, EventArgs e)
        {
            FormOptionsReader oForm = new FormOptionsReader();
            System.Drawing.Point oLoc = this.Location;
            oLoc.Offset(32, 32);
            Localizer.Main.Windows.Add(this);
            oForm.Location = oLoc;
            oForm.StartPosition = FormStartPosition.Manual;
            oForm.AllowHistoryClear = false;
            oForm.ShowDialog();
            Localizer.Main.Windows.Remove(this);
        }

        /// <summary>
        /// Copies the control values back into the fields for the caller to read after ShowDialog
        /// returns OK; the text is taken as typed, without trimming or checks.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            m_strTitle = this.textBoxName.Text;
            m_strUrl = this.textBoxAddress.Text;
            m_eUpdateType = IndexToUpdateType(this.comboBoxRefresh.SelectedIndex);
            m_nHistory = IndexToHistory(this.comboBoxHistory.SelectedIndex);

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// The fields are not touched, so the properties still return what the caller set.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Maps a refresh combo position to an update type; position 1, Manual refresh, becomes
        /// Never, and positions outside 0 to 9, such as -1, fall back to Default.
        /// </summary>
        private UpdateInfo.Types IndexToUpdateType(int nIndex)
        {
            switch (nIndex)
            {
                case 0:
                    return UpdateInfo.Types.Default;
                case 1:
                    return UpdateInfo.Types.Never;
                case 2:
                    return UpdateInfo.Types.Minutes5;
                case 3:
                    return UpdateInfo.Types.Minutes15;
                case 4:
                    return UpdateInfo.Types.Minutes30;
                case 5:
                    return UpdateInfo.Types.Hour1;
                case 6:
                    return UpdateInfo.Types.Hour3;
                case 7:
                    return UpdateInfo.Types.Hour6;
                case 8:
                    return UpdateInfo.Types.Hour12;
                case 9:
                    return UpdateInfo.Types.Hour24;
                default:
                    return UpdateInfo.Types.Default;
            }
        }

        /// <summary>
        /// Inverse of IndexToUpdateType; for example Hour3 gives 6, the position of Every 3 hours,
        /// and any unlisted value selects the default entry.
        /// </summary>
        private int IndexFromUpdateType(UpdateInfo.Types eValue)
        {
            switch (eValue)
            {
                case UpdateInfo.Types.Default:
                    return 0;
                case UpdateInfo.Types.Never:
                    return 1;
                case UpdateInfo.Types.Minutes5:
                    return 2;
                case UpdateInfo.Types.Minutes15:
                    return 3;
                case UpdateInfo.Types.Minutes30:
                    return 4;
                case UpdateInfo.Types.Hour1:
                    return 5;
                case UpdateInfo.Types.Hour3:
                    return 6;
                case UpdateInfo.Types.Hour6:
                    return 7;
                case UpdateInfo.Types.Hour12:
                    return 8;
                case UpdateInfo.Types.Hour24:
                    return 9;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Maps the history combo position to a Feed keep constant; -1 or any other unlisted
        /// position gives c_nKeepDefault.
        /// </summary>
        private int IndexToHistory(int nIndex)
        {
            switch (nIndex)
            {
                case 0:
                    return Feed.c_nKeepDefault;
                case 1:
                    return Feed.c_nKeepAll;
                case 2:
                    return Feed.c_nKeepRecent;
                default:
                    return Feed.c_nKeepDefault;
            }
        }

        /// <summary>
        /// Switching on the constants requires them to be distinct compile-time values. A stored
        /// count matching none of them shows as the default entry, and pressing OK then saves
        /// c_nKeepDefault.
        /// </summary>
        private int IndexFromHistory(int nHistory)
        {
            switch (nHistory)
            {
                case Feed.c_nKeepDefault:
                    return 0;
                case Feed.c_nKeepAll:
                    return 1;
                case Feed.c_nKeepRecent:
                    return 2;
                default:
                    return 0;
            }
        }
    }
}
