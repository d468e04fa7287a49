namespace MELSALIO.RSS.Forms
{
	partial class FormOptionsReader
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonClose = new System.Windows.Forms.Button();
			this.comboBoxHistory = new System.Windows.Forms.ComboBox();
			this.labelHistory = new System.Windows.Forms.Label();
			this.comboBoxRefresh = new System.Windows.Forms.ComboBox();
			this.labelRefresh = new System.Windows.Forms.Label();
			this.labelSep3 = new System.Windows.Forms.Label();
			this.labelHistorySize = new System.Windows.Forms.Label();
			this.buttonClearHistory = new System.Windows.Forms.Button();
			this.numericConnectionsCount = new System.Windows.Forms.NumericUpDown();
			this.labelConnections = new System.Windows.Forms.Label();
			this.labelSep2 = new System.Windows.Forms.Label();
			this.labelHistorySizeCaption = new System.Windows.Forms.Label();
			this.labelSep1 = new System.Windows.Forms.Label();
			this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
			this.labelLanguage = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericConnectionsCount)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.Location = new System.Drawing.Point( 231, 196 );
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size( 75, 23 );
			this.buttonClose.TabIndex = 15;
			this.buttonClose.Text = "Close";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler( this.buttonClose_Click );
			// 
			// comboBoxHistory
			// 
			this.comboBoxHistory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxHistory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxHistory.FormattingEnabled = true;
			this.comboBoxHistory.Items.AddRange( new object[] {
            "Keep all messages",
            "Keep only recent messages"} );
			this.comboBoxHistory.Location = new System.Drawing.Point( 136, 79 );
			this.comboBoxHistory.Name = "comboBoxHistory";
			this.comboBoxHistory.Size = new System.Drawing.Size( 170, 21 );
			this.comboBoxHistory.TabIndex = 6;
			// 
			// labelHistory
			// 
			this.labelHistory.AutoSize = true;
			this.labelHistory.Location = new System.Drawing.Point( 12, 82 );
			this.labelHistory.Name = "labelHistory";
			this.labelHistory.Size = new System.Drawing.Size( 119, 13 );
			this.labelHistory.TabIndex = 5;
			this.labelHistory.Text = "Default message history";
			// 
			// comboBoxRefresh
			// 
			this.comboBoxRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxRefresh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxRefresh.FormattingEnabled = true;
			this.comboBoxRefresh.Items.AddRange( new object[] {
            "Manual refresh",
            "Every 5 minutes",
            "Every 15 minutes",
            "Every 30 minutes",
            "Every hour",
            "Every 3 hours",
            "Every 6 hours",
            "Every 12 hours",
            "Once a day"} );
			this.comboBoxRefresh.Location = new System.Drawing.Point( 136, 52 );
			this.comboBoxRefresh.Name = "comboBoxRefresh";
			this.comboBoxRefresh.Size = new System.Drawing.Size( 170, 21 );
			this.comboBoxRefresh.TabIndex = 4;
			// 
			// labelRefresh
			// 
			this.labelRefresh.AutoSize = true;
			this.labelRefresh.Location = new System.Drawing.Point( 12, 55 );
			this.labelRefresh.Name = "labelRefresh";
			this.labelRefresh.Size = new System.Drawing.Size( 114, 13 );
			this.labelRefresh.TabIndex = 3;
			this.labelRefresh.Text = "Default update interval";
			// 
			// labelSep3
			// 
			this.labelSep3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSep3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelSep3.Location = new System.Drawing.Point( 12, 185 );
			this.labelSep3.Name = "labelSep3";
			this.labelSep3.Size = new System.Drawing.Size( 294, 2 );
			this.labelSep3.TabIndex = 13;
			// 
			// labelHistorySize
			// 
			this.labelHistorySize.AutoSize = true;
			this.labelHistorySize.Location = new System.Drawing.Point( 133, 113 );
			this.labelHistorySize.Name = "labelHistorySize";
			this.labelHistorySize.Size = new System.Drawing.Size( 37, 13 );
			this.labelHistorySize.TabIndex = 8;
			this.labelHistorySize.Text = "10 Mb";
			// 
			// buttonClearHistory
			// 
			this.buttonClearHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClearHistory.Location = new System.Drawing.Point( 203, 108 );
			this.buttonClearHistory.Name = "buttonClearHistory";
			this.buttonClearHistory.Size = new System.Drawing.Size( 103, 23 );
			this.buttonClearHistory.TabIndex = 9;
			this.buttonClearHistory.Text = "Clear History...";
			this.buttonClearHistory.UseVisualStyleBackColor = true;
			this.buttonClearHistory.Click += new System.EventHandler( this.buttonClearHistory_Click );
			// 
			// numericConnectionsCount
			// 
			this.numericConnectionsCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.numericConnectionsCount.Location = new System.Drawing.Point( 269, 155 );
			this.numericConnectionsCount.Maximum = new decimal( new int[] {
            99,
            0,
            0,
            0} );
			this.numericConnectionsCount.Minimum = new decimal( new int[] {
            1,
            0,
            0,
            0} );
			this.numericConnectionsCount.Name = "numericConnectionsCount";
			this.numericConnectionsCount.Size = new System.Drawing.Size( 37, 20 );
			this.numericConnectionsCount.TabIndex = 12;
			this.numericConnectionsCount.Value = new decimal( new int[] {
            4,
            0,
            0,
            0} );
			// 
			// labelConnections
			// 
			this.labelConnections.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelConnections.AutoSize = true;
			this.labelConnections.Location = new System.Drawing.Point( 9, 157 );
			this.labelConnections.Name = "labelConnections";
			this.labelConnections.Size = new System.Drawing.Size( 243, 13 );
			this.labelConnections.TabIndex = 11;
			this.labelConnections.Text = "Number of internet connections to use for updates";
			// 
			// labelSep2
			// 
			this.labelSep2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSep2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelSep2.Location = new System.Drawing.Point( 12, 141 );
			this.labelSep2.Name = "labelSep2";
			this.labelSep2.Size = new System.Drawing.Size( 294, 2 );
			this.labelSep2.TabIndex = 10;
			// 
			// labelHistorySizeCaption
			// 
			this.labelHistorySizeCaption.AutoSize = true;
			this.labelHistorySizeCaption.Location = new System.Drawing.Point( 12, 113 );
			this.labelHistorySizeCaption.Name = "labelHistorySizeCaption";
			this.labelHistorySizeCaption.Size = new System.Drawing.Size( 95, 13 );
			this.labelHistorySizeCaption.TabIndex = 7;
			this.labelHistorySizeCaption.Text = "Current history size";
			// 
			// labelSep1
			// 
			this.labelSep1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSep1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelSep1.Location = new System.Drawing.Point( 12, 42 );
			this.labelSep1.Name = "labelSep1";
			this.labelSep1.Size = new System.Drawing.Size( 294, 2 );
			this.labelSep1.TabIndex = 2;
			// 
			// comboBoxLanguage
			// 
			this.comboBoxLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLanguage.FormattingEnabled = true;
			this.comboBoxLanguage.Location = new System.Drawing.Point( 136, 12 );
			this.comboBoxLanguage.Name = "comboBoxLanguage";
			this.comboBoxLanguage.Size = new System.Drawing.Size( 170, 21 );
			this.comboBoxLanguage.TabIndex = 1;
			// 
			// labelLanguage
			// 
			this.labelLanguage.AutoSize = true;
			this.labelLanguage.Location = new System.Drawing.Point( 12, 15 );
			this.labelLanguage.Name = "labelLanguage";
			this.labelLanguage.Size = new System.Drawing.Size( 55, 13 );
			this.labelLanguage.TabIndex = 0;
			this.labelLanguage.Text = "Language";
			// 
			// FormOptionsReader
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 318, 229 );
			this.Controls.Add( this.comboBoxLanguage );
			this.Controls.Add( this.labelLanguage );
			this.Controls.Add( this.labelSep1 );
			this.Controls.Add( this.labelHistorySizeCaption );
			this.Controls.Add( this.numericConnectionsCount );
			this.Controls.Add( this.labelConnections );
			this.Controls.Add( this.labelSep2 );
			this.Controls.Add( this.comboBoxRefresh );
			this.Controls.Add( this.labelRefresh );
			this.Controls.Add( this.labelHistory );
			this.Controls.Add( this.comboBoxHistory );
			this.Controls.Add( this.labelHistorySize );
			this.Controls.Add( this.buttonClearHistory );
			this.Controls.Add( this.labelSep3 );
			this.Controls.Add( this.buttonClose );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormOptionsReader";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			((System.ComponentModel.ISupportInitialize)(this.numericConnectionsCount)).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.ComboBox comboBoxHistory;
		private System.Windows.Forms.Label labelHistory;
		private System.Windows.Forms.ComboBox comboBoxRefresh;
		private System.Windows.Forms.Label labelRefresh;
		private System.Windows.Forms.Label labelSep3;
		private System.Windows.Forms.Label labelHistorySize;
		private System.Windows.Forms.Button buttonClearHistory;
		private System.Windows.Forms.NumericUpDown numericConnectionsCount;
		private System.Windows.Forms.Label labelConnections;
		private System.Windows.Forms.Label labelSep2;
		private System.Windows.Forms.Label labelHistorySizeCaption;
		private System.Windows.Forms.Label labelSep1;
		private System.Windows.Forms.ComboBox comboBoxLanguage;
		private System.Windows.Forms.Label labelLanguage;
	}
}
