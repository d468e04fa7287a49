using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

///////////////////////////////////////////////////////////////////
//

using MELSALIO.RSS.Classes.Localization;

///////////////////////////////////////////////////////////////////

namespace MELSALIO.RSS.Forms
{
    /// <summary>
    /// Summary description for FormAbout.
    /// </summary>
    public class FormAbout : System.Windows.Forms.Form, ILocalizeWindow
    {
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Label labelImage;
		private System.Windows.Forms.Label labelAbout;
		private System.Windows.Forms.Label labelProduct;

        public FormAbout()
        {
            // Must run first: the label and button fields are created inside InitializeComponent.
            InitializeComponent();

            labelImage.Image = MELSALIO.RSS.Properties.Resources.WriteRSS;
            labelProduct.Text = this.GetAppName();
            labelAbout.Text = "Version " + this.GetVersion() + "\r\n";
            labelAbout.Text += this.GetCopyright() + "\r\n";
            labelAbout.Text += "All rights reserved";

            // Translated once here so the dialog shows the current language even when it is not in
            // Localizer.Main.Windows.
            OnLocalize();
        }

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
            this.Close();		
		}

        /////////////////////////////////////////////////////////////////////////////
        // ILocalizeWindow

        public void OnLocalize()
        {
            // The keys follow the dash-joined form produced by Language.AddNode, i.e.
            // <Forms><About><Title> in a language file.
            this.Text = Localizer.Main.Get("Forms-About-Title", "About");
            buttonClose.Text = Localizer.Main.Get("Forms-About-Close", "Close");
        }

        /////////////////////////////////////////////////////////////////////////////

        private string GetVersion()
        {
            try
            {
                return Application.ProductVersion;
            }
            catch
            {
            }
            // Fallback used only when reading Application.ProductVersion throws.
            return "0.0.1";
        }

        private string GetAppName()
        {
            try
            {
                return Application.ProductName;
            }
            catch
            {
            }
            return "MELSALIO-RssTools";
        }

        private string GetCopyright()
        {
            try
            {
                Attribute oAttribute = Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCopyrightAttribute));
                AssemblyCopyrightAttribute oCopyright = oAttribute as AssemblyCopyrightAttribute;
                return oCopyright.Copyright;
            }
            catch
            {
            }
            return "Copyright © 2009 MELSALIO.example";
        }

        /////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only managed components are disposed on the explicit path; base.Dispose always runs.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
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
			this.labelImage = new System.Windows.Forms.Label();
			this.labelAbout = new System.Windows.Forms.Label();
			this.labelProduct = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.Location = new System.Drawing.Point(192, 71);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 3;
			this.buttonClose.Text = "Close";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// labelImage
			// 
			this.labelImage.Location = new System.Drawing.Point(9, 12);
			this.labelImage.Name = "labelImage";
			this.labelImage.Size = new System.Drawing.Size(36, 36);
			this.labelImage.TabIndex = 0;
			// 
			// labelAbout
			// 
			this.labelAbout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.labelAbout.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelAbout.Location = new System.Drawing.Point(52, 27);
			this.labelAbout.Name = "labelAbout";
			this.labelAbout.Size = new System.Drawing.Size(214, 40);
			this.labelAbout.TabIndex = 2;
			this.labelAbout.Text = "Version 1.3.1\r\nCopyright © 2009 MELSALIO.example\r\nAll rights reserved";
			// 
			// labelProduct
			// 
			this.labelProduct.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.labelProduct.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelProduct.Location = new System.Drawing.Point(52, 12);
			this.labelProduct.Name = "labelProduct";
			this.labelProduct.Size = new System.Drawing.Size(214, 15);
			this.labelProduct.TabIndex = 1;
			this.labelProduct.Text = "MELSALIO-RssTools";
			// 
			// FormAbout
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(278, 105);
			this.Controls.Add(this.labelProduct);
			this.Controls.Add(this.labelAbout);
			this.Controls.Add(this.labelImage);
			this.Controls.Add(this.buttonClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);

        }
        #endregion
	}
}
