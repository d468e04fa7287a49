/*
 * Options dialog that mirrors settings held in Classes.Options.Main. OnLoad copies the
 * confirmation and auto load/save flags into the check boxes, and only the Close button writes
 * them back. The language choice works differently: picking a language applies it to the localizer
 * at once, stores it in the options and re-translates the dialog's texts through OnLocalize.
 */
using System;
using System.Windows.Forms;

using MELSALIO.RSS.Classes.Localization;

namespace MELSALIO.RSS.Forms
{
	public partial class FormOptions : Form, ILocalizeWindow
	{
		public FormOptions()
		{
			InitializeComponent();
			InitLanguages();
			this.OnLocalize();
		}

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            try
            {
                // Any exception leaves the remaining boxes in their designer state, unchecked.
                this.checkBoxConfirmChannelDelete.Checked = Classes.Options.Main.ConfirmChannelDelete;
                this.checkBoxConfirmTopicDelete.Checked = Classes.Options.Main.ConfirmTopicDelete;

                this.checkBoxAutoSave.Checked = Classes.Options.Main.AutoSave;
                this.checkBoxAutoLoad.Checked = Classes.Options.Main.AutoLoad;
            }
            catch
            {
            }
        }

        public void OnLocalize()
        {
            this.SuspendLayout();

            try
            {
                // Each Get call pairs a lookup key with the English text passed alongside it. An
                // exception stops the remaining assignments, but layout is still resumed after the
                // catch.
                this.Text = Classes.Localization.Localizer.Main.Get("Forms-Writer-Options-Title", "Options");
                this.labelLanguage.Text = Classes.Localization.Localizer.Main.Get("Forms-Writer-Options-LabelLanguage", "Language");
                this.checkBoxAutoLoad.Text = Classes.Localization.Localizer.Main.Get("Forms-Writer-Options-CheckAutoLoad", "Automatically load last file at startup");
                this.checkBoxAutoSave.Text = Classes.Localization.Localizer.Main.Get("Forms-Writer-Options-CheckAutoSave", "Automatically save file changes");
                this.checkBoxConfirmChannelDelete.Text = Classes.Localization.Localizer.Main.Get("Forms-Writer-Options-CheckConfirmChannelDelete", "Confirm channel deletion");
                this.checkBoxConfirmTopicDelete.Text = Classes.Localization.Localizer.Main.Get("Forms-Writer-Options-CheckConfirmTopicDelete", "Confirm message deletion");
                this.buttonClose.Text = Classes.Localization.Localizer.Main.Get("Forms-Writer-Options-Close", "Close");
            }
            catch
            {
                ;
            }

            this.ResumeLayout();
        }

        private void comboBoxLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string strLang = this.comboBoxLanguage.Text;
                Classes.Localization.Localizer.Main.CurrentLanguage = strLang;
                // Reading the language back checks that the localizer accepted it. Only then is it
                // saved as an option and the texts refreshed; otherwise both stay as they were.
                if (Classes.Localization.Localizer.Main.CurrentLanguage == strLang)
                {
                    Classes.Options.Main.Language = strLang;
                    OnLocalize();
                }
            }
            catch
            {
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Only this handler saves the check boxes, so closing the dialog any other way leaves
            // these options unchanged.
            Classes.Options.Main.ConfirmChannelDelete	= this.checkBoxConfirmChannelDelete.Checked;
            Classes.Options.Main.ConfirmTopicDelete		= this.checkBoxConfirmTopicDelete.Checked;
            Classes.Options.Main.AutoSave = this.checkBoxAutoSave.Checked;
            Classes.Options.Main.AutoLoad = this.checkBoxAutoLoad.Checked;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitLanguages()
        {
            this.comboBoxLanguage.Items.Clear();
            for (int i = 0; i < Classes.Localization.Localizer.Main.LanguagesCount; ++i)
            {
                this.comboBoxLanguage.Items.Add(Classes.Localization.Localizer.Main[i]);
            }
            this.comboBoxLanguage.Enabled = (this.comboBoxLanguage.Items.Count > 0);
            // With no languages available, a disabled entry reading "English" is shown instead.
            if (!this.comboBoxLanguage.Enabled)
            {
                this.comboBoxLanguage.Items.Add("English");
                this.comboBoxLanguage.Text = "English";
                this.comboBoxLanguage.Enabled = false;
            }
            else
            {
                this.comboBoxLanguage.Text = Classes.Options.Main.Language;
            }

            // The handler is attached after the initial Text is set, so showing the current
            // language does not itself fire a language change.
            this.comboBoxLanguage.SelectedIndexChanged += new EventHandler(comboBoxLanguage_SelectedIndexChanged);
        }
    }
}
