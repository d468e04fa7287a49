/*
 * Modal settings dialog with four option checkboxes and a UI language list. The constructor builds
 * the controls, fills the language list from the Localizer catalogs, then translates the captions,
 * and OnLoad copies the stored settings into the checkboxes. Picking a language switches the
 * Localizer and saves the choice at once. Checkbox values go back to AppSettings only when OK is
 * pressed, so closing the window another way discards checkbox changes but keeps a language
 * change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class OptionsForm : Form, ILocalizable
{
	private IContainer components;

	private Button buttonOK;

	private Label labelBottomLine;

	private CheckBox checkBoxStructure;

	private CheckBox checkBoxRedirects;

	private CheckBox checkBoxIndex;

	private CheckBox checkBoxMerge;

	private ComboBox comboBoxLanguages;

	private Label labelLanguages;

	private Label labelTopLine;

	public OptionsForm()
	{
		this.InitializeComponent();
		this.FillLanguages();
		this.ApplyLocalizedText();
	}

	/// <summary>
	/// Settings are read here rather than in the constructor; if reading fails, the checkboxes keep
	/// their unchecked designer state.
	/// </summary>
	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		try
		{
			this.checkBoxStructure.Checked = AppSettings.GetInstanceOfPublic().GetStructureRSS();
			this.checkBoxRedirects.Checked = AppSettings.GetInstanceOfPublic().GetCollectLinks();
			this.checkBoxIndex.Checked = AppSettings.GetInstanceOfPublic().GetShowIndex();
			this.checkBoxMerge.Checked = AppSettings.GetInstanceOfPublic().GetMergeCategory();
		}
		catch
		{
		}
	}

	/// <summary>
	/// Each Translate call takes a key and English default text, and layout is suspended so all
	/// caption changes are laid out once. An exception stops the remaining assignments, leaving
	/// those captions unchanged.
	/// </summary>
	public void ApplyLocalizedText()
	{
		this.SuspendLayout();
		try
		{
			this.Text = Localizer.Instance.Translate("ThisDialog", "Settings");
			this.labelLanguages.Text = Localizer.Instance.Translate("lblLanguages.Text", "Language:");
			this.checkBoxMerge.Text = Localizer.Instance.Translate("chkGoofle.Text", "Try merge same categories of one feed by Googlefy");
			this.checkBoxIndex.Text = Localizer.Instance.Translate("ShowIndex", "Show index in the title");
			this.checkBoxStructure.Text = Localizer.Instance.Translate("StructureRSS", "Add dc:reference to every item for sorted RSS");
			this.checkBoxRedirects.Text = Localizer.Instance.Translate("RemoundRedirections", "Remove Redirections");
			this.buttonOK.Text = Localizer.Instance.Translate("OK", "OK");
		}
		catch
		{
		}
		this.ResumeLayout();
	}

	/// <summary>
	/// The choice is saved and the dialog retranslated only when the Localizer reports that name as
	/// active afterwards. A name it could not switch to is neither stored nor applied.
	/// </summary>
	private void OnLanguageChanged(object sender, EventArgs e)
	{
		try
		{
			string text = this.comboBoxLanguages.Text;
			Localizer.Instance.SetActiveCulture(text);
			if (Localizer.Instance.GetActiveCulture() == text)
			{
				AppSettings.GetInstanceOfPublic().SetLastLanguage(text);
				this.ApplyLocalizedText();
			}
		}
		catch
		{
		}
	}

	private void OnOkClick(object sender, EventArgs e)
	{
		AppSettings.GetInstanceOfPublic().SetStructureRSS(this.checkBoxStructure.Checked);
		AppSettings.GetInstanceOfPublic().SetCollectLinks(this.checkBoxRedirects.Checked);
		AppSettings.GetInstanceOfPublic().SetShowIndex(this.checkBoxIndex.Checked);
		AppSettings.GetInstanceOfPublic().SetMergeCategory(this.checkBoxMerge.Checked);
		base.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.Close();
	}

	/// <summary>
	/// With no catalogs the list shows a disabled 'no files' entry. The handler is attached last,
	/// so selecting the saved language here does not run OnLanguageChanged during construction.
	/// </summary>
	private void FillLanguages()
	{
		this.comboBoxLanguages.Items.Clear();
		for (int i = 0; i < Localizer.Instance.GetCatalogCount(); i++)
		{
			this.comboBoxLanguages.Items.Add(Localizer.Instance.GetUILanguage(i));
		}
		this.comboBoxLanguages.Enabled = this.comboBoxLanguages.Items.Count > 0;
		if (!this.comboBoxLanguages.Enabled)
		{
			this.comboBoxLanguages.Items.Add("no files");
			this.comboBoxLanguages.Text = "no files";
			this.comboBoxLanguages.Enabled = false;
		}
		else
		{
			this.comboBoxLanguages.Text = AppSettings.GetInstanceOfPublic().GetUILanguage();
		}
		this.comboBoxLanguages.SelectedIndexChanged += new EventHandler(this.OnLanguageChanged);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Designer layout: the two 2-pixel Fixed3D labels serve as separator lines, the OK button is
	/// anchored bottom-right, and ApplyLocalizedText replaces the captions set here.
	/// </summary>
	private void InitializeComponent()
	{
		this.buttonOK = new Button();
		this.labelBottomLine = new Label();
		this.checkBoxStructure = new CheckBox();
		this.checkBoxRedirects = new CheckBox();
		this.checkBoxIndex = new CheckBox();
		this.checkBoxMerge = new CheckBox();
		this.comboBoxLanguages = new ComboBox();
		this.labelLanguages = new Label();
		this.labelTopLine = new Label();
		base.SuspendLayout();
		this.buttonOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.buttonOK.Location = new Point(227, 162);
		this.buttonOK.Name = "buttonOK";
		this.buttonOK.Size = new System.Drawing.Size(75, 23);
		this.buttonOK.TabIndex = 9;
		this.buttonOK.Text = "OK";
		this.buttonOK.UseVisualStyleBackColor = true;
		this.buttonOK.Click += new EventHandler(this.OnOkClick);
		this.labelBottomLine.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.labelBottomLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.labelBottomLine.Location = new Point(9, 149);
		this.labelBottomLine.Name = "label3";
		this.labelBottomLine.Size = new System.Drawing.Size(293, 2);
		this.labelBottomLine.TabIndex = 8;
		this.checkBoxStructure.AutoSize = true;
		this.checkBoxStructure.Location = new Point(12, 100);
		this.checkBoxStructure.Name = "chkStructRSS";
		this.checkBoxStructure.Size = new System.Drawing.Size(142, 17);
		this.checkBoxStructure.TabIndex = 6;
		this.checkBoxStructure.Text = "Add dc:reference to every item for sorted RSS";
		this.checkBoxStructure.UseVisualStyleBackColor = true;
		this.checkBoxRedirects.AutoSize = true;
		this.checkBoxRedirects.Location = new Point(12, 121);
		this.checkBoxRedirects.Name = "chkRedirects";
		this.checkBoxRedirects.Size = new System.Drawing.Size(127, 17);
		this.checkBoxRedirects.TabIndex = 7;
		this.checkBoxRedirects.Text = ">>> Remove Redirections";
		this.checkBoxRedirects.UseVisualStyleBackColor = true;
		this.checkBoxIndex.AutoSize = true;
		this.checkBoxIndex.Location = new Point(12, 79);
		this.checkBoxIndex.Name = "chkIndex";
		this.checkBoxIndex.Size = new System.Drawing.Size(208, 17);
		this.checkBoxIndex.TabIndex = 4;
		this.checkBoxIndex.Text = ">>> Show index in the title";
		this.checkBoxIndex.UseVisualStyleBackColor = true;
		this.checkBoxMerge.AutoSize = true;
		this.checkBoxMerge.Location = new Point(12, 58);
		this.checkBoxMerge.Name = "chkGoofle";
		this.checkBoxMerge.Size = new System.Drawing.Size(227, 17);
		this.checkBoxMerge.TabIndex = 3;
		this.checkBoxMerge.Text = "Try merge same categories of one feed by Googlefy";
		this.checkBoxMerge.UseVisualStyleBackColor = true;
		this.comboBoxLanguages.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.comboBoxLanguages.DropDownStyle = ComboBoxStyle.DropDownList;
		this.comboBoxLanguages.FormattingEnabled = true;
		this.comboBoxLanguages.Location = new Point(87, 12);
		this.comboBoxLanguages.Name = "comboBoxLanguages";
		this.comboBoxLanguages.Size = new System.Drawing.Size(215, 21);
		this.comboBoxLanguages.TabIndex = 1;
		this.labelLanguages.AutoSize = true;
		this.labelLanguages.Location = new Point(6, 15);
		this.labelLanguages.Name = "lblLanguages";
		this.labelLanguages.Size = new System.Drawing.Size(55, 13);
		this.labelLanguages.TabIndex = 0;
		this.labelLanguages.Text = "Language:";
		this.labelTopLine.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.labelTopLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.labelTopLine.Location = new Point(8, 42);
		this.labelTopLine.Name = "label2";
		this.labelTopLine.Size = new System.Drawing.Size(294, 2);
		this.labelTopLine.TabIndex = 2;
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(314, 195);
		base.Controls.Add(this.comboBoxLanguages);
		base.Controls.Add(this.labelLanguages);
		base.Controls.Add(this.labelTopLine);
		base.Controls.Add(this.checkBoxMerge);
		base.Controls.Add(this.checkBoxIndex);
		base.Controls.Add(this.checkBoxRedirects);
		base.Controls.Add(this.checkBoxStructure);
		base.Controls.Add(this.labelBottomLine);
		base.Controls.Add(this.buttonOK);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "SettingsDialog";
		base.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Settings";
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
