/*
 * Provides a fixed-size settings dialog for proxy type, icon size, a counter limit from 1 to 99, a
 * secured-sites flag, the interface language and the cache folder. The constructor builds the
 * controls, fills the language list and then replaces the built-in texts with lookups from
 * ConfigManager. OnLoad copies the stored ConfigProvider values into the controls, and OnOkClick
 * writes them back through paired index-conversion methods. Language changes are saved at once,
 * while the other settings are saved only when OK is clicked.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public sealed class SettingsForm : Form, IBrowserView {

  private System.ComponentModel.IContainer components = null;
  private Button okButton;
  private ComboBox iconComboBox;
  private Label iconLabel;
  private ComboBox proxyComboBox;
  private Label proxyLabel;
  private Label separator2;
  private Label folderSizeLabel;
  private Button cleanFolderButton;
  private NumericUpDown counterLimitUpDown;
  private Label counterLimitLabel;
  private Label separator1;
  private Label cacheSizeLabel;
  private Label separator3;
  private ComboBox languageComboBox;
  private Label languageLabel;
  private CheckBox securedSitesCheckBox;
  /// <summary>
  /// Read only in OnLoad to enable the clean-folder button, so SetEnabled has an effect only if it
  /// is called before the form loads.
  /// </summary>
  private bool enabled = true;

  public SettingsForm() {
    InitializeComponent();
    // FillLanguages must run before ApplyLocalizedText, because the language it shows decides
    // which texts the lookups return.
    FillLanguages();
    ApplyLocalizedText();
  }

  protected override void Dispose(bool disposing) {
    if (disposing && (components != null)) {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  /// <summary>
  /// Lays out the controls and gives each an initial text. The counter limit is held to the range 1
  /// to 99 with a default of 4; a decimal built from {99,0,0,0} is 99. BeginInit and EndInit
  /// bracket the NumericUpDown setup so that Minimum, Maximum and Value are checked together. The
  /// proxy and icon item lists added here are rebuilt by ApplyLocalizedText in the same order.
  /// </summary>
  private void InitializeComponent() {
    this.okButton = new Button();
    this.iconComboBox = new ComboBox();
    this.iconLabel = new Label();
    this.proxyComboBox = new ComboBox();
    this.proxyLabel = new Label();
    this.separator2 = new Label();
    this.folderSizeLabel = new Label();
    this.cleanFolderButton = new Button();
    this.counterLimitUpDown = new NumericUpDown();
    this.counterLimitLabel = new Label();
    this.separator1 = new Label();
    this.cacheSizeLabel = new Label();
    this.separator3 = new Label();
    this.languageComboBox = new ComboBox();
    this.languageLabel = new Label();
    this.securedSitesCheckBox = new CheckBox();
    ((System.ComponentModel.ISupportInitialize)(this.counterLimitUpDown)).BeginInit();
    this.SuspendLayout();
    this.okButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
    this.okButton.Location = new System.Drawing.Point(267, 221);
    this.okButton.Name = StringDecoder.DecodeString(-1458502747);
    this.okButton.Size = new System.Drawing.Size(75, 23);
    this.okButton.TabIndex = 15;
    this.okButton.Text = StringDecoder.DecodeString(-1458502735);
    this.okButton.UseVisualStyleBackColor = true;
    this.okButton.Click += new System.EventHandler(this.OnOkClick);
    this.iconComboBox.Anchor = ((AnchorStyles)((((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right))));
    this.iconComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
    this.iconComboBox.FormattingEnabled = true;
    this.iconComboBox.Items.AddRange(new object[] {
          StringDecoder.DecodeString(-1458496505),
          StringDecoder.DecodeString(-1458496449)});
    this.iconComboBox.Location = new System.Drawing.Point(146, 79);
    this.iconComboBox.Name = StringDecoder.DecodeString(-1458496289);
    this.iconComboBox.Size = new System.Drawing.Size(196, 21);
    this.iconComboBox.TabIndex = 6;
    this.iconLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left))));
    this.iconLabel.AutoSize = true;
    this.iconLabel.Location = new System.Drawing.Point(9, 82);
    this.iconLabel.Name = StringDecoder.DecodeString(-1458496396);
    this.iconLabel.Size = new System.Drawing.Size(119, 13);
    this.iconLabel.TabIndex = 5;
    this.iconLabel.Text = StringDecoder.DecodeString(-1458497762);
    this.proxyComboBox.Anchor = ((AnchorStyles)((((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right))));
    this.proxyComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
    this.proxyComboBox.FormattingEnabled = true;
    this.proxyComboBox.Items.AddRange(new object[] {
          StringDecoder.DecodeString(-1458496254),
          StringDecoder.DecodeString(-1458496193),
          StringDecoder.DecodeString(-1458496215),
          StringDecoder.DecodeString(-1458496064),
          StringDecoder.DecodeString(-1458496005),
          StringDecoder.DecodeString(-1458496024),
          StringDecoder.DecodeString(-1458496124),
          StringDecoder.DecodeString(-1458496080),
          StringDecoder.DecodeString(-1458496083)});
    this.proxyComboBox.Location = new System.Drawing.Point(146, 52);
    this.proxyComboBox.Name = StringDecoder.DecodeString(-1458496422);
    this.proxyComboBox.Size = new System.Drawing.Size(196, 21);
    this.proxyComboBox.TabIndex = 4;
    this.proxyLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left))));
    this.proxyLabel.AutoSize = true;
    this.proxyLabel.Location = new System.Drawing.Point(9, 55);
    this.proxyLabel.Name = StringDecoder.DecodeString(-1458496166);
    this.proxyLabel.Size = new System.Drawing.Size(114, 13);
    this.proxyLabel.TabIndex = 3;
    this.proxyLabel.Text = StringDecoder.DecodeString(-1458497744);
    this.separator2.Anchor = ((AnchorStyles)((((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right))));
    this.separator2.BorderStyle = BorderStyle.Fixed3D;
    this.separator2.Location = new System.Drawing.Point(12, 185);
    this.separator2.Name = StringDecoder.DecodeString(-1458497582);
    this.separator2.Size = new System.Drawing.Size(330, 2);
    this.separator2.TabIndex = 13;
    this.folderSizeLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left))));
    this.folderSizeLabel.AutoSize = true;
    this.folderSizeLabel.Location = new System.Drawing.Point(143, 113);
    this.folderSizeLabel.Name = StringDecoder.DecodeString(-1458497598);
    this.folderSizeLabel.Size = new System.Drawing.Size(37, 13);
    this.folderSizeLabel.TabIndex = 8;
    this.folderSizeLabel.Text = StringDecoder.DecodeString(-1458497539);
    this.cleanFolderButton.Anchor = ((AnchorStyles)((((AnchorStyles.Bottom | AnchorStyles.Right)))));
    this.cleanFolderButton.Location = new System.Drawing.Point(239, 108);
    this.cleanFolderButton.Name = StringDecoder.DecodeString(-1458497567);
    this.cleanFolderButton.Size = new System.Drawing.Size(103, 23);
    this.cleanFolderButton.TabIndex = 9;
    this.cleanFolderButton.Text = StringDecoder.DecodeString(-1458497658);
    this.cleanFolderButton.UseVisualStyleBackColor = true;
    this.cleanFolderButton.Click += new System.EventHandler(this.OnCleanFolderClick);

    this.counterLimitUpDown.Anchor = ((AnchorStyles)((((AnchorStyles.Bottom | AnchorStyles.Right)))));
    this.counterLimitUpDown.Location = new System.Drawing.Point(305, 155);
    this.counterLimitUpDown.Maximum = new decimal(new int[] {
          99,
          0,
          0,
          0});
    this.counterLimitUpDown.Minimum = new decimal(new int[] {
          1,
          0,
          0,
          0});
    this.counterLimitUpDown.Name = StringDecoder.DecodeString(-1458497615);
    this.counterLimitUpDown.Size = new System.Drawing.Size(37, 20);
    this.counterLimitUpDown.TabIndex = 12;
    this.counterLimitUpDown.TextAlign = HorizontalAlignment.Right;
    this.counterLimitUpDown.Value = new decimal(new int[] {
          4,
          0,
          0,
          0});
    this.counterLimitLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left))));
    this.counterLimitLabel.AutoSize = true;
    this.counterLimitLabel.Location = new System.Drawing.Point(9, 157);
    this.counterLimitLabel.Name = StringDecoder.DecodeString(-1458497965);
    this.counterLimitLabel.Size = new System.Drawing.Size(243, 13);
    this.counterLimitLabel.TabIndex = 11;
    this.counterLimitLabel.Text = StringDecoder.DecodeString(-1458497974);
    this.separator1.Anchor = ((AnchorStyles)((((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right))));
    this.separator1.BorderStyle = BorderStyle.Fixed3D;
    this.separator1.Location = new System.Drawing.Point(12, 141);
    this.separator1.Name = StringDecoder.DecodeString(-1458498046);
    this.separator1.Size = new System.Drawing.Size(330, 2);
    this.separator1.TabIndex = 10;
    this.cacheSizeLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left))));
    this.cacheSizeLabel.AutoSize = true;
    this.cacheSizeLabel.Location = new System.Drawing.Point(9, 113);
    this.cacheSizeLabel.Name = StringDecoder.DecodeString(-1458497998);
    this.cacheSizeLabel.Size = new System.Drawing.Size(95, 13);
    this.cacheSizeLabel.TabIndex = 7;
    this.cacheSizeLabel.Text = StringDecoder.DecodeString(-1458497836);
    this.separator3.Anchor = ((AnchorStyles)((((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right))));
    this.separator3.BorderStyle = BorderStyle.Fixed3D;
    this.separator3.Location = new System.Drawing.Point(12, 42);
    this.separator3.Name = StringDecoder.DecodeString(-1458497845);
    this.separator3.Size = new System.Drawing.Size(330, 2);
    this.separator3.TabIndex = 2;
    this.languageComboBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
    this.languageComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
    this.languageComboBox.FormattingEnabled = true;
    this.languageComboBox.Location = new System.Drawing.Point(146, 12);
    this.languageComboBox.Name = StringDecoder.DecodeString(-1458497797);
    this.languageComboBox.Size = new System.Drawing.Size(196, 21);
    this.languageComboBox.TabIndex = 1;
    this.languageLabel.AutoSize = true;
    this.languageLabel.Location = new System.Drawing.Point(9, 15);
    this.languageLabel.Name = StringDecoder.DecodeString(-1458497902);
    this.languageLabel.Size = new System.Drawing.Size(55, 13);
    this.languageLabel.TabIndex = 0;
    this.languageLabel.Text = StringDecoder.DecodeString(-1458497906);
    this.securedSitesCheckBox.Anchor = ((AnchorStyles)((((AnchorStyles.Bottom | AnchorStyles.Left)))));
    this.securedSitesCheckBox.AutoSize = true;
    this.securedSitesCheckBox.Location = new System.Drawing.Point(12, 194);
    this.securedSitesCheckBox.Name = StringDecoder.DecodeString(-1458497871);
    this.securedSitesCheckBox.Size = new System.Drawing.Size(172, 17);
    this.securedSitesCheckBox.TabIndex = 14;
    this.securedSitesCheckBox.Text = StringDecoder.DecodeString(-1458499241);
    this.securedSitesCheckBox.UseVisualStyleBackColor = true;
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new System.Drawing.Size(354, 254);
    this.Controls.Add(this.securedSitesCheckBox);
    this.Controls.Add(this.languageComboBox);
    this.Controls.Add(this.languageLabel);
    this.Controls.Add(this.separator3);
    this.Controls.Add(this.cacheSizeLabel);
    this.Controls.Add(this.counterLimitUpDown);
    this.Controls.Add(this.counterLimitLabel);
    this.Controls.Add(this.separator1);
    this.Controls.Add(this.proxyComboBox);
    this.Controls.Add(this.proxyLabel);
    this.Controls.Add(this.iconLabel);
    this.Controls.Add(this.iconComboBox);
    this.Controls.Add(this.folderSizeLabel);
    this.Controls.Add(this.cleanFolderButton);
    this.Controls.Add(this.separator2);
    this.Controls.Add(this.okButton);
    this.FormBorderStyle = FormBorderStyle.FixedDialog;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = StringDecoder.DecodeString(-1458499216);
    this.ShowInTaskbar = false;
    this.StartPosition = FormStartPosition.CenterParent;
    this.Text = StringDecoder.DecodeString(-1458499224);
    ((System.ComponentModel.ISupportInitialize)(this.counterLimitUpDown)).EndInit();
    this.ResumeLayout(false);
    this.PerformLayout();
  }

  public bool GetEnabled() {
    return enabled;
  }

  public void SetEnabled(bool b) {
    enabled = b;
  }

  protected override void OnLoad(EventArgs e) {
    base.OnLoad(e);
    // All steps share one catch, so an exception skips every step after it. For example, a stored
    // counter limit outside 1 to 99 makes NumericUpDown throw, and the checkbox, button and size
    // label are then left unset.
    try {
      proxyComboBox.SelectedIndex = ProxyTypeToIndex((DownloadState.ItemStatus)ConfigProvider.GetInstance().GetProxyType());
      iconComboBox.SelectedIndex = IconSizeToIndex(ConfigProvider.GetInstance().GetIconSize());
      counterLimitUpDown.Value = ConfigProvider.GetInstance().GetCounterLimit();
      securedSitesCheckBox.Checked = ConfigProvider.GetInstance().GetForSecuredSites();
      cleanFolderButton.Enabled = enabled;
      folderSizeLabel.Text = GetCacheFolderSize();
    } catch { }
  }

  public void ApplyLocalizedText() {
    this.SuspendLayout();
    try {
      // The second argument of each lookup is the same encoded string the designer gave that
      // control as its initial text.
      this.Text = ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458499302), StringDecoder.DecodeString(-1458499224));
      languageLabel.Text = ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458499269), StringDecoder.DecodeString(-1458497906));
      proxyLabel.Text = ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458499136), StringDecoder.DecodeString(-1458497744));
      iconLabel.Text = ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458499096), StringDecoder.DecodeString(-1458497762));
      cacheSizeLabel.Text = ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458499152), StringDecoder.DecodeString(-1458497836));
      cleanFolderButton.Text = ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458499491), StringDecoder.DecodeString(-1458497658));
      counterLimitLabel.Text = ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458499473), StringDecoder.DecodeString(-1458497974));
      securedSitesCheckBox.Text = ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458499533), StringDecoder.DecodeString(-1458499241));
      // The selected index is saved before the items are cleared and is put back afterward.
      // Rebuilding the list would otherwise drop the selection, and OnOkClick would then save a
      // proxy type of Err.
      int index = proxyComboBox.SelectedIndex;
      proxyComboBox.BeginUpdate();
      proxyComboBox.Items.Clear();
      proxyComboBox.Items.Add(ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458497220), StringDecoder.DecodeString(-1458496254)));
      proxyComboBox.Items.Add(ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458497086), StringDecoder.DecodeString(-1458496193)));
      proxyComboBox.Items.Add(ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458497047), StringDecoder.DecodeString(-1458496215)));
      proxyComboBox.Items.Add(ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458497091), StringDecoder.DecodeString(-1458496064)));
      proxyComboBox.Items.Add(ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458497471), StringDecoder.DecodeString(-1458496005)));
      proxyComboBox.Items.Add(ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458497514), StringDecoder.DecodeString(-1458496024)));
      proxyComboBox.Items.Add(ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458497473), StringDecoder.DecodeString(-1458496124)));
      proxyComboBox.Items.Add(ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458497340), StringDecoder.DecodeString(-1458496080)));
      proxyComboBox.Items.Add(ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458497302), StringDecoder.DecodeString(-1458496083)));

      // The bounds check leaves the list unselected when the old index was -1.
      if (index >= 0 && index < proxyComboBox.Items.Count) {
        proxyComboBox.SelectedIndex = index;
      }
      proxyComboBox.EndUpdate();

      index = iconComboBox.SelectedIndex;
      iconComboBox.BeginUpdate();
      iconComboBox.Items.Clear();
      iconComboBox.Items.Add(ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458496697), StringDecoder.DecodeString(-1458496505)));
      iconComboBox.Items.Add(ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458496658), StringDecoder.DecodeString(-1458496449)));
      if (index >= 0 && index < iconComboBox.Items.Count) {
        iconComboBox.SelectedIndex = index;
      }
      iconComboBox.EndUpdate();

      okButton.Text = ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458499367), StringDecoder.DecodeString(-1458502735));

    } catch {
    }
    this.ResumeLayout();
  }

  private void OnLanguageChanged(object sender, EventArgs e) {
    try {
      string cultureName = languageComboBox.Text;
      // The language is saved and the texts are refreshed only if SelectedName then equals the
      // requested name, that is, only when the selection took effect.
      ConfigManager.Instance.SelectFile(cultureName);

      if (ConfigManager.Instance.SelectedName() == cultureName) {
        ConfigProvider.GetInstance().SetLanguage(cultureName);
        ApplyLocalizedText();
      }
    } catch {
    }
  }

  private void OnCleanFolderClick(object sender, EventArgs e) {
    string strMsgCaption = ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458499354), StringDecoder.DecodeString(-1458499432));
    string strMsgText =
      ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458499401), StringDecoder.DecodeString(-1458498736));

    // Anything but Yes leaves the cache folder untouched.
    if (DialogResult.Yes != MessageBox.Show(strMsgText, strMsgCaption,
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Warning)) {
      return;
    }

    try {
      DirectoryInfo di = new DirectoryInfo(CachePaths.GetCacheFolder());
      if (di != null && di.Exists) {
        // Deletes the folder and everything under it, then creates it again empty. Errors are
        // ignored, and the size label is not recalculated here.
        di.Delete(true);
        di.Create();
      }
    } catch { }
  }

  private void OnOkClick(object sender, EventArgs e) {
    ConfigProvider.GetInstance().SetCounterLimit((int)counterLimitUpDown.Value);
    // A SelectedIndex of -1 maps to ItemStatus.Err, which is then stored.
    ConfigProvider.GetInstance().SetProxyType((int)IndexToProxyType((int)this.proxyComboBox.SelectedIndex));
    ConfigProvider.GetInstance().SetIconSize((int)IndexToIconSize(iconComboBox.SelectedIndex));
    ConfigProvider.GetInstance().SetForSecuredSites(securedSitesCheckBox.Checked);
    Close();
  }

  /// <summary>
  /// Maps list positions to proxy types in the order the items are added. If an item is added,
  /// removed or reordered, this method, ProxyTypeToIndex and both item lists must change together.
  /// For example, index 3 gives Https, and ProxyTypeToIndex(Https) returns 3.
  /// </summary>
  private DownloadState.ItemStatus IndexToProxyType(int index) {
    switch (index) {
      case 0:
        return DownloadState.ItemStatus.Direct;
      case 1:
        return DownloadState.ItemStatus.Http;
      case 2:
        return DownloadState.ItemStatus.Socks;
      case 3:
        return DownloadState.ItemStatus.Https;
      case 4:
        return DownloadState.ItemStatus.Http1;
      case 5:
        return DownloadState.ItemStatus.Http1_1;
      case 6:
        return DownloadState.ItemStatus.Http1_0;
      case 7:
        return DownloadState.ItemStatus.Http0_9;
      case 8:
        return DownloadState.ItemStatus.Https1_1;
      default:
        return DownloadState.ItemStatus.Err;
    }
  }

  /// <summary>
  /// Any stored value not listed here, including Err, selects the first entry, which
  /// IndexToProxyType turns into Direct.
  /// </summary>
  private int ProxyTypeToIndex(DownloadState.ItemStatus p) {
    switch (p) {
      case DownloadState.ItemStatus.Direct:
        return 0;
      case DownloadState.ItemStatus.Http:
        return 1;
      case DownloadState.ItemStatus.Socks:
        return 2;
      case DownloadState.ItemStatus.Https:
        return 3;
      case DownloadState.ItemStatus.Http1:
        return 4;
      case DownloadState.ItemStatus.Http1_1:
        return 5;
      case DownloadState.ItemStatus.Http1_0:
        return 6;
      case DownloadState.ItemStatus.Http0_9:
        return 7;
      case DownloadState.ItemStatus.Https1_1:
        return 8;
      default:
        return 0;
    }
  }

  /// <summary>
  /// Index 0 gives -3 and index 1 gives -2. Any other index, including -1 when nothing is selected,
  /// gives -1.
  /// </summary>
  private int IndexToIconSize(int index) {
    switch (index) {
      case 0:
        return -3;
      case 1:
        return -2;
      default:
        return -1;
    }
  }

  /// <summary>
  /// Only -3 and -2 are recognised. Any other value, including the -1 that IndexToIconSize can
  /// produce, shows the first entry, so the next OK saves -3.
  /// </summary>
  private int IconSizeToIndex(int skin) {
    switch (skin) {
      case -3:
        return 0;
      case -2:
        return 1;
      default:
        return 0;

    }
  }

  private void FillLanguages() {
    languageComboBox.Items.Clear();

    for (int i = (0); i < ConfigManager.Instance.FileCount(); i++) {
      languageComboBox.Items.Add(ConfigManager.Instance.GetNameAt(i));
    }

    // With no language files, a single placeholder entry is shown and the list is disabled.
    languageComboBox.Enabled = languageComboBox.Items.Count > 0;

    if (languageComboBox.Enabled == false) {
      languageComboBox.Items.Add(StringDecoder.DecodeString(-1458502416));
      languageComboBox.Text = StringDecoder.DecodeString(-1458502416);
      languageComboBox.Enabled = false;
    } else {
      languageComboBox.Text = ConfigProvider.GetInstance().GetLanguage();
    }

    // The handler is attached only after the initial Text is set, so showing the current language
    // does not run OnLanguageChanged and save it again.
    languageComboBox.SelectedIndexChanged += new EventHandler(this.OnLanguageChanged);
  }

  private string GetCacheFolderSize() {
    long size = 0;
    try {
      DirectoryInfo di = new DirectoryInfo(CachePaths.GetCacheFolder());

      if (di != null && di.Exists) {
        // GetFiles returns only the files directly in the folder, so subfolders are not counted.
        // For example, files of 1000 and 2500 bytes give a size of 3500.
        FileInfo[] files = di.GetFiles();

        if (files != null && files.Length > 0) {
          for (int i = 0; i < files.Length; i++) {
            size += files[i].Length;
          }
        }
      }
    } catch { }

    // A missing folder or any error leaves the size at 0, which is still formatted.
    return FileHelper.FormatFileSize(size);
  }

}
