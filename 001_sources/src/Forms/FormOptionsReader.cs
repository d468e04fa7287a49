/*
 * Options dialog that shows and edits the shared settings object Main: language, default update
 * interval, default message history and connection count. It also manages the history folder on
 * disk. The constructor fills the language list and sets localized captions, and OnLoad then
 * selects the stored values through the index-mapping helpers. A language choice takes effect and
 * is stored at once. The other three values are written back only by the Close button. Clearing
 * history deletes the feed folder and creates it again.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MELSALIO.RSS.Classes;
using MELSALIO.RSS.Classes.Reader;
using MELSALIO.RSS.Classes.Localization;
using static MELSALIO.RSS.Classes.Options;

namespace MELSALIO.RSS.Forms
{
	public partial class FormOptionsReader : Form, ILocalizeWindow
	{
		public FormOptionsReader()
		{
			InitializeComponent();
			InitLanguages();
			OnLocalize();
		}
		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );
			try
			{
				// One catch covers all five lines. A failure, such as a stored connection count
				// outside the control's 1 to 99 range, stops the remaining lines from running.
				// DefaultUpdateTime is kept as an int and is cast back to the enum here.
				comboBoxRefresh.SelectedIndex = IndexFromUpdateType( (UpdateInfo.Types)Main.DefaultUpdateTime );
				comboBoxHistory.SelectedIndex = IndexFromHistory( Main.DefaultMessageHistory );
				numericConnectionsCount.Value = Main.AutoUpdateConnections;
				buttonClearHistory.Enabled = m_bAllowHistoryClear;
				labelHistorySize.Text = GetHistorySize();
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
				this.Text = Localizer.Main.Get( "Forms-Reader-Options-Title", "Options" );
				labelLanguage.Text = Localizer.Main.Get( "Forms-Reader-Options-LabelLanguage", "Language" );
				labelRefresh.Text = Localizer.Main.Get( "Forms-Reader-Options-LabelRefresh", "Default update interval" );
				labelHistory.Text = Localizer.Main.Get( "Forms-Reader-Options-LabelHistory", "Default message history" );
				labelHistorySizeCaption.Text = Localizer.Main.Get( "Forms-Reader-Options-LabelSize", "Current history size" );
				buttonClearHistory.Text = Localizer.Main.Get( "Forms-Reader-Options-ButtonClearHistory", "Clear History..." );
				labelConnections.Text = Localizer.Main.Get( "Forms-Reader-Options-LabelConnections", "Number of internet connections to use for updates" );

				// Rebuilding the items clears the selection, so the index is read first and put
				// back afterwards. The item order must match IndexToUpdateType; for example, index
				// 4 is Hour1.
				int nIndex = comboBoxRefresh.SelectedIndex;
				comboBoxRefresh.BeginUpdate();
				comboBoxRefresh.Items.Clear();
				comboBoxRefresh.Items.Add( Localizer.Main.Get( "Forms-Reader-Options-Updates-Manual", "Manual refresh" ) );
				comboBoxRefresh.Items.Add( Localizer.Main.Get( "Forms-Reader-Options-Updates-Minute5", "Every 5 minutes" ) );
				comboBoxRefresh.Items.Add( Localizer.Main.Get( "Forms-Reader-Options-Updates-Minute15", "Every 15 minutes" ) );
				comboBoxRefresh.Items.Add( Localizer.Main.Get( "Forms-Reader-Options-Updates-Minute30", "Every 30 minutes" ) );
				comboBoxRefresh.Items.Add( Localizer.Main.Get( "Forms-Reader-Options-Updates-Hour1", "Every hour" ) );
				comboBoxRefresh.Items.Add( Localizer.Main.Get( "Forms-Reader-Options-Updates-Hour3", "Every 3 hours" ) );
				comboBoxRefresh.Items.Add( Localizer.Main.Get( "Forms-Reader-Options-Updates-Hour6", "Every 6 hours" ) );
				comboBoxRefresh.Items.Add( Localizer.Main.Get( "Forms-Reader-Options-Updates-Hour12", "Every 12 hours" ) );
				comboBoxRefresh.Items.Add( Localizer.Main.Get( "Forms-Reader-Options-Updates-Hour24", "Once a day" ) );
				if( nIndex >= 0 && nIndex < comboBoxRefresh.Items.Count )
				{
					comboBoxRefresh.SelectedIndex = nIndex; // restore
				}
				comboBoxRefresh.EndUpdate();

				// The same restore is done for history. The order matches IndexToHistory: 0 keeps
				// all messages and 1 keeps recent ones.
				nIndex = comboBoxHistory.SelectedIndex;
				comboBoxHistory.BeginUpdate();
				comboBoxHistory.Items.Clear();
				comboBoxHistory.Items.Add( Localizer.Main.Get( "Forms-Reader-Options-History-All", "Keep all messages" ) );
				comboBoxHistory.Items.Add( Localizer.Main.Get( "Forms-Reader-Options-History-Recent", "Keep only recent messages" ) );
				if( nIndex >= 0 && nIndex < comboBoxHistory.Items.Count )
				{
					comboBoxHistory.SelectedIndex = nIndex; // restore
				}
				comboBoxHistory.EndUpdate();

				buttonClose.Text = Localizer.Main.Get( "Forms-Reader-Options-Close", "Close" );
			}
			catch
			{
			}
			this.ResumeLayout();
		}
		
		#region Options
		/// <summary>
		/// OnLoad reads this to enable the clear button, so setting it only has an effect before
		/// the form loads.
		/// </summary>
		public bool AllowHistoryClear
		{
			get
			{
				return m_bAllowHistoryClear;
			}
			set
			{
				m_bAllowHistoryClear = value;
			}
		}
		private bool m_bAllowHistoryClear = true;
		#endregion

		#region Events
		private void comboBoxLanguage_SelectedIndexChanged( object sender, EventArgs e )
		{
			try
			{
				string sNewLanguage = comboBoxLanguage.Text;
				Localizer.Main.CurrentLanguage = sNewLanguage;
				// The localizer may not switch to the requested name. The choice is saved to Main
				// and the captions are redone only when the localizer reports the new language as
				// current.
				if( Localizer.Main.CurrentLanguage == sNewLanguage )
				{
					Main.Language = sNewLanguage;
					OnLocalize();
				}
			}
			catch
			{
			}
		}

		private void buttonClearHistory_Click( object sender, EventArgs e )
		{
			string sTitle = Localizer.Main.Get( "Messages-Titles-Confirm", "Confirmation" );
			string sMessage = Localizer.Main.Get( "Messages-Contents-ClearHistory", "Are you sure you want to delete all currently downloaded messages?" );
			if( MessageBox.Show( sMessage, sTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation ) != DialogResult.Yes )
			{
				return;
			}
			try
			{
				DirectoryInfo folder = new DirectoryInfo( Feed.GetFolderPath() );
				// The whole feed folder is removed recursively and then created again empty. If
				// the folder does not exist nothing happens, and errors are ignored.
				if( folder != null && folder.Exists )
				{
					folder.Delete( true );
					folder.Create();
				}
			}
			catch
			{
			}
		}

		private void buttonClose_Click( object sender, EventArgs e )
		{
			// Only this button stores these three values. Closing the dialog any other way
			// discards them.
			Main.AutoUpdateConnections = (int)numericConnectionsCount.Value;
			// With nothing selected the index is -1, which maps to Types.Default.
			Main.DefaultUpdateTime = (int)IndexToUpdateType( comboBoxRefresh.SelectedIndex );
			Main.DefaultMessageHistory = IndexToHistory( comboBoxHistory.SelectedIndex );
			Close();
		}
		#endregion

		#region Implementation
		/// <summary>
		/// Maps combo positions to update types in the same order the items are added in
		/// OnLocalize.
		/// </summary>
		private UpdateInfo.Types IndexToUpdateType( int nIndex )
		{
			switch( nIndex )
			{
				case 0: return UpdateInfo.Types.Never;
				case 1: return UpdateInfo.Types.Minutes5;
				case 2: return UpdateInfo.Types.Minutes15;
				case 3: return UpdateInfo.Types.Minutes30;
				case 4: return UpdateInfo.Types.Hour1;
				case 5: return UpdateInfo.Types.Hour3;
				case 6: return UpdateInfo.Types.Hour6;
				case 7: return UpdateInfo.Types.Hour12;
				case 8: return UpdateInfo.Types.Hour24;
				default: return UpdateInfo.Types.Default;
			}
		}
		private int IndexFromUpdateType( UpdateInfo.Types eValue )
		{
			// Any value without a case, Default included, selects item 0, manual refresh.
			switch( eValue )
			{
				case UpdateInfo.Types.Never: return 0;
				case UpdateInfo.Types.Minutes5: return 1;
				case UpdateInfo.Types.Minutes15: return 2;
				case UpdateInfo.Types.Minutes30: return 3;
				case UpdateInfo.Types.Hour1: return 4;
				case UpdateInfo.Types.Hour3: return 5;
				case UpdateInfo.Types.Hour6: return 6;
				case UpdateInfo.Types.Hour12: return 7;
				case UpdateInfo.Types.Hour24: return 8;
			}
			return 0;
		}
		private int IndexToHistory( int nIndex )
		{
			switch( nIndex )
			{
				case 0: return Feed.c_nKeepAll;
				case 1: return Feed.c_nKeepRecent;
			}
			// Index -1, meaning nothing selected, gives c_nKeepDefault.
			return Feed.c_nKeepDefault;
		}
		private int IndexFromHistory( int nHistory )
		{
			switch( nHistory )
			{
				case Feed.c_nKeepAll: return 0;
				case Feed.c_nKeepRecent: return 1;
			}
			// Any value other than the two keep constants shows as item 0.
			return 0;
		}
		/// <summary>
		/// With no languages registered, a single disabled English entry is shown. Otherwise the
		/// item matching Main.Language is selected by its text.
		/// </summary>
		private void InitLanguages()
		{
			comboBoxLanguage.Items.Clear();
			for( int nLanguage = 0; nLanguage < Localizer.Main.LanguagesCount; nLanguage++ )
			{
				comboBoxLanguage.Items.Add( Localizer.Main[nLanguage] );
			}
			comboBoxLanguage.Enabled = ( comboBoxLanguage.Items.Count > 0 );
			if( !comboBoxLanguage.Enabled )
			{
				comboBoxLanguage.Items.Add( "English" );
				comboBoxLanguage.Text = "English";
				comboBoxLanguage.Enabled = false;
			}
			else
			{
				comboBoxLanguage.Text = Main.Language;
			}
			// The handler is subscribed only after the initial Text is set, so selecting the
			// stored language does not run it.
			comboBoxLanguage.SelectedIndexChanged += new EventHandler( comboBoxLanguage_SelectedIndexChanged );
		}
		private string GetHistorySize()
		{
			// Sums the sizes of files directly in the feed folder, not in subfolders. A missing
			// folder or any error yields 0 bytes before formatting.
			long lSize = 0;
			try
			{
				DirectoryInfo folder = new DirectoryInfo( Feed.GetFolderPath() );
				if( folder != null && folder.Exists )
				{
					FileInfo[] arrFiles = folder.GetFiles();
					if( arrFiles != null && arrFiles.Length > 0 )
					{
						for( int nFile = 0; nFile < arrFiles.Length; nFile++ )
						{
							lSize += arrFiles[nFile].Length;
						}
					}
				}
			}
			catch
			{
			}
			return Common.FileSizeToString( lSize );
		}
		#endregion
	}
}
