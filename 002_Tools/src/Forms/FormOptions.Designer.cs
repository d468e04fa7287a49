namespace MELSALIO.RSS.Forms
{
    partial class FormOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelSeparator2 = new System.Windows.Forms.Label();
            this.checkBoxConfirmChannelDelete = new System.Windows.Forms.CheckBox();
            this.checkBoxConfirmTopicDelete = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoSave = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoLoad = new System.Windows.Forms.CheckBox();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.labelSep1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(227, 162);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 9;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelSeparator2
            // 
            this.labelSeparator2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSeparator2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelSeparator2.Location = new System.Drawing.Point(9, 149);
            this.labelSeparator2.Name = "labelSeparator2";
            this.labelSeparator2.Size = new System.Drawing.Size(293, 2);
            this.labelSeparator2.TabIndex = 8;
            // 
            // checkBoxConfirmChannelDelete
            // 
            this.checkBoxConfirmChannelDelete.AutoSize = true;
            this.checkBoxConfirmChannelDelete.Location = new System.Drawing.Point(12, 100);
            this.checkBoxConfirmChannelDelete.Name = "checkBoxConfirmChannelDelete";
            this.checkBoxConfirmChannelDelete.Size = new System.Drawing.Size(142, 17);
            this.checkBoxConfirmChannelDelete.TabIndex = 6;
            this.checkBoxConfirmChannelDelete.Text = "Confirm channel deletion";
            this.checkBoxConfirmChannelDelete.UseVisualStyleBackColor = true;
            // 
            // checkBoxConfirmTopicDelete
            // 
            this.checkBoxConfirmTopicDelete.AutoSize = true;
            this.checkBoxConfirmTopicDelete.Location = new System.Drawing.Point(12, 121);
            this.checkBoxConfirmTopicDelete.Name = "checkBoxConfirmTopicDelete";
            this.checkBoxConfirmTopicDelete.Size = new System.Drawing.Size(127, 17);
            this.checkBoxConfirmTopicDelete.TabIndex = 7;
            this.checkBoxConfirmTopicDelete.Text = "Confirm topic deletion";
            this.checkBoxConfirmTopicDelete.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoSave
            // 
            this.checkBoxAutoSave.AutoSize = true;
            this.checkBoxAutoSave.Location = new System.Drawing.Point(12, 79);
            this.checkBoxAutoSave.Name = "checkBoxAutoSave";
            this.checkBoxAutoSave.Size = new System.Drawing.Size(208, 17);
            this.checkBoxAutoSave.TabIndex = 4;
            this.checkBoxAutoSave.Text = "Automatically save document changes";
            this.checkBoxAutoSave.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoLoad
            // 
            this.checkBoxAutoLoad.AutoSize = true;
            this.checkBoxAutoLoad.Location = new System.Drawing.Point(12, 58);
            this.checkBoxAutoLoad.Name = "checkBoxAutoLoad";
            this.checkBoxAutoLoad.Size = new System.Drawing.Size(227, 17);
            this.checkBoxAutoLoad.TabIndex = 3;
            this.checkBoxAutoLoad.Text = "Automatically load last document at startup";
            this.checkBoxAutoLoad.UseVisualStyleBackColor = true;
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Location = new System.Drawing.Point(87, 12);
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.Size = new System.Drawing.Size(215, 21);
            this.comboBoxLanguage.TabIndex = 1;
            // 
            // labelLanguage
            // 
            this.labelLanguage.AutoSize = true;
            this.labelLanguage.Location = new System.Drawing.Point(6, 15);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.Size = new System.Drawing.Size(55, 13);
            this.labelLanguage.TabIndex = 0;
            this.labelLanguage.Text = "Language";
            // 
            // labelSep1
            // 
            this.labelSep1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSep1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelSep1.Location = new System.Drawing.Point(8, 42);
            this.labelSep1.Name = "labelSep1";
            this.labelSep1.Size = new System.Drawing.Size(294, 2);
            this.labelSep1.TabIndex = 2;
            // 
            // FormOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 195);
            this.Controls.Add(this.comboBoxLanguage);
            this.Controls.Add(this.labelLanguage);
            this.Controls.Add(this.labelSep1);
            this.Controls.Add(this.checkBoxAutoLoad);
            this.Controls.Add(this.checkBoxAutoSave);
            this.Controls.Add(this.checkBoxConfirmTopicDelete);
            this.Controls.Add(this.checkBoxConfirmChannelDelete);
            this.Controls.Add(this.labelSeparator2);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelSeparator2;
        private System.Windows.Forms.CheckBox checkBoxConfirmChannelDelete;
        private System.Windows.Forms.CheckBox checkBoxConfirmTopicDelete;
        private System.Windows.Forms.CheckBox checkBoxAutoSave;
        private System.Windows.Forms.CheckBox checkBoxAutoLoad;
        private System.Windows.Forms.ComboBox comboBoxLanguage;
        private System.Windows.Forms.Label labelLanguage;
        private System.Windows.Forms.Label labelSep1;
    }
}
