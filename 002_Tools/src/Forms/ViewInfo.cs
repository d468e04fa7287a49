using System;
using System.Windows.Forms;

using MELSALIO.RSS.Classes;
using MELSALIO.RSS.Classes.Localization;

namespace MELSALIO.RSS.Forms
{
	/// <summary>
	/// Editor of the channel or message selected in ViewStructure
	/// </summary>
	public class ViewInfo : UserControl, ILocalizeWindow
	{
		private KeyValue m_oValue = null;
		private bool m_bLoading = false;

		private TableLayoutPanel tableInfo;
		private Label labelTitle;
		private TextBox textBoxTitle;
		private Label labelLink;
		private TextBox textBoxLink;
		private Label labelDescription;
		private TextBox textBoxDescription;

		/// <summary>
		/// Gets or sets the channel or message being edited
		/// </summary>
		public KeyValue Value
		{
			get { return m_oValue; }
			set
			{
				m_oValue = value;

				m_bLoading = true;
				textBoxTitle.Text       = (m_oValue != null ? m_oValue.Values.Get("title", "") : "");
				textBoxLink.Text        = (m_oValue != null ? m_oValue.Values.Get("link", "") : "");
				textBoxDescription.Text = (m_oValue != null ? m_oValue.Values.Get("description", "") : "");
				m_bLoading = false;
			}
		}

		public ViewInfo()
		{
			InitializeComponent();

			textBoxTitle.TextChanged += new EventHandler(TextBox_TextChanged);
			textBoxLink.TextChanged += new EventHandler(TextBox_TextChanged);
			textBoxDescription.TextChanged += new EventHandler(TextBox_TextChanged);
		}

		public void OnLocalize()
		{
			this.SuspendLayout();

			try
			{
				Localizer oLoc = Localizer.Main;
				labelTitle.Text       = oLoc.Get("Forms-Writer-Main-Info-Title"      , "Title");
				labelLink.Text        = oLoc.Get("Forms-Writer-Main-Info-Link"       , "Link");
				labelDescription.Text = oLoc.Get("Forms-Writer-Main-Info-Description", "Description");
			}
			catch
			{
				// Do nothing
			}

			this.ResumeLayout();
		}

		private void TextBox_TextChanged(object sender, EventArgs e)
		{
			if (m_bLoading || m_oValue == null) return;

			TextBox oTextBox = sender as TextBox;
			m_oValue.Set(oTextBox.Tag as string, oTextBox.Text);
		}

		private void InitializeComponent()
		{
			this.tableInfo = new TableLayoutPanel();
			this.labelTitle = new Label();
			this.textBoxTitle = new TextBox();
			this.labelLink = new Label();
			this.textBoxLink = new TextBox();
			this.labelDescription = new Label();
			this.textBoxDescription = new TextBox();
			this.tableInfo.SuspendLayout();
			this.SuspendLayout();

			this.tableInfo.ColumnCount = 2;
			this.tableInfo.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			this.tableInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableInfo.RowCount = 3;
			this.tableInfo.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tableInfo.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tableInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableInfo.Dock = DockStyle.Fill;
			this.tableInfo.Name = "tableInfo";
			this.tableInfo.Controls.Add(this.labelTitle, 0, 0);
			this.tableInfo.Controls.Add(this.textBoxTitle, 1, 0);
			this.tableInfo.Controls.Add(this.labelLink, 0, 1);
			this.tableInfo.Controls.Add(this.textBoxLink, 1, 1);
			this.tableInfo.Controls.Add(this.labelDescription, 0, 2);
			this.tableInfo.Controls.Add(this.textBoxDescription, 1, 2);

			this.labelTitle.AutoSize = true;
			this.labelTitle.Anchor = AnchorStyles.Left;
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Text = "Title";

			this.textBoxTitle.Dock = DockStyle.Fill;
			this.textBoxTitle.Name = "textBoxTitle";
			this.textBoxTitle.Tag = "title";
			this.textBoxTitle.TabIndex = 0;

			this.labelLink.AutoSize = true;
			this.labelLink.Anchor = AnchorStyles.Left;
			this.labelLink.Name = "labelLink";
			this.labelLink.Text = "Link";

			this.textBoxLink.Dock = DockStyle.Fill;
			this.textBoxLink.Name = "textBoxLink";
			this.textBoxLink.Tag = "link";
			this.textBoxLink.TabIndex = 1;

			this.labelDescription.AutoSize = true;
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Text = "Description";

			this.textBoxDescription.Dock = DockStyle.Fill;
			this.textBoxDescription.Multiline = true;
			this.textBoxDescription.AcceptsReturn = true;
			this.textBoxDescription.ScrollBars = ScrollBars.Vertical;
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.Tag = "description";
			this.textBoxDescription.TabIndex = 2;

			this.Controls.Add(this.tableInfo);
			this.Name = "ViewInfo";
			this.Size = new System.Drawing.Size(567, 240);
			this.tableInfo.ResumeLayout(false);
			this.tableInfo.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
