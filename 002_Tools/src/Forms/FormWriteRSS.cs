/*
 * Main editor window for an RSS file. It owns one Classes.File model and hands it to the
 * ViewStructure pane in OnLoad. Menu and toolbar commands go either to its own file handlers or
 * straight to the view's channel and topic methods. The New and Open commands, the recent-file
 * items and closing the window all call SaveRSS first, which writes only when the model is marked
 * changed and the AutoSave option is on. The recent-files list is stored in the "Recent" options
 * node; RecentAdd and RecentRemove edit that node, and RecentMenuLoad rebuilds the Open Recent
 * submenu from it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MELSALIO.RSS.Classes;
using MELSALIO.RSS.Classes.Localization;

namespace MELSALIO.RSS.Forms
{
	/// <summary>
	/// Class FormWriteRSS
	/// </summary>
	public class FormWriteRSS : System.Windows.Forms.Form, ILocalizeWindow
	{
		/// <summary>
		///構成コンポーネント
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// MenuStripCustom
		/// </summary>
		private MELSALIO.RSS.Controls.Strips.MenuStripCustom menuMain;
		/// <summary>
		/// ファイル(&F)
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuFile;
		/// <summary>
		/// 開く(&O)
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuFileOpen;
		/// <summary>
		/// 名前をつけて保存
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuFileSaveAs;
		private System.Windows.Forms.ToolStripSeparator menuFileSeparator1;
		/// <summary>
		/// 終了(&X)
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuFileExit;
		/// <summary>
		/// ヘルプ(&H)
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuHelp;
		/// <summary>
		/// ツール情報の表示(&A)
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuHelpAbout;
		/// <summary>
		/// ToolStripCustom
		/// </summary>
		private MELSALIO.RSS.Controls.Strips.ToolStripCustom toolStrip1;

		/// <summary>
		/// StatusStripCustom
		/// </summary>
		private MELSALIO.RSS.Controls.Strips.StatusStripCustom statusStrip1;
		/// <summary>
		/// Editor pane that shows the contents of m_oFileRSS; every channel and topic command in
		/// the Edit menu and the toolbar drop-downs is wired directly to its methods.
		/// </summary>
		private ViewStructure viewStructureRSS;
		/// <summary>
		/// 新規作成
		/// </summary>
		private System.Windows.Forms.ToolStripButton toolButtonNew;
		private System.Windows.Forms.ToolStripSeparator toolSeparator1;
		/// <summary>
		/// 開く(O)...
		/// </summary>
		private System.Windows.Forms.ToolStripButton toolButtonOpen;
		/// <summary>
		/// 保存
		/// </summary>
		private System.Windows.Forms.ToolStripButton toolButtonSave;
		/// <summary>
		/// Filter accepts .xml and .rss files; the Open command uses it, and its title is replaced
		/// in OnLocalize.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		/// <summary>
		/// DefaultExt is xml; the Save command uses it when no path is set yet, and Save As uses it
		/// every time.
		/// </summary>
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.ToolStripMenuItem menuFileNew;
		/// <summary>
		/// menuFileSave
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuFileSave;
		private System.Windows.Forms.ToolStripSeparator menuFileSeparator2;
		// 編集
		private System.Windows.Forms.ToolStripMenuItem menuEdit;
		/// <summary>
		/// menuEditChannelCreate
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuEditChannelCreate;
		/// <summary>
		/// menuEditTopicCreate
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuEditTopicCreate;
		/// <summary>
		/// toolButtonChannel
		/// </summary>
		private System.Windows.Forms.ToolStripDropDownButton toolButtonChannel;
		/// <summary>
		/// toolButtonChannelCreate
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem toolButtonChannelCreate;
		/// <summary>
		/// toolButtonChannelDelete
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem toolButtonChannelDelete;
		/// <summary>
		/// toolButtonTopic
		/// </summary>
		private System.Windows.Forms.ToolStripDropDownButton toolButtonTopic;
		/// <summary>
		/// toolButtonTopicCreate
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem toolButtonTopicCreate;
		/// <summary>
		/// toolButtonTopicDelete
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem toolButtonTopicDelete;
		/// <summary>
		/// menuEditChannelDelete
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuEditChannelDelete;
		/// <summary>
		/// menuEditSeparator1
		/// </summary>
		private System.Windows.Forms.ToolStripSeparator menuEditSeparator1;
		/// <summary>
		/// menuEditTopicDelete
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuEditTopicDelete;
		/// <summary>
		/// menuTools
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuTools;
		/// <summary>
		/// menuToolsOptions
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuToolsOptions;
		/// <summary>
		/// menuFileOpenRecent
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuFileOpenRecent;
		/// <summary>
		/// toolStatusPath
		/// </summary>
		private System.Windows.Forms.ToolStripStatusLabel toolStatusPath;
		/// <summary>
		/// toolButtonTopicSeparator1
		/// </summary>
		private System.Windows.Forms.ToolStripSeparator toolButtonTopicSeparator1;
		/// <summary>
		/// toolButtonTopicMoveUp
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem toolButtonTopicMoveUp;
		/// <summary>
		/// toolButtonTopicMoveDown
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem toolButtonTopicMoveDown;
		/// <summary>
		/// menuEditSeparator2
		/// </summary>
		private System.Windows.Forms.ToolStripSeparator menuEditSeparator2;
		/// <summary>
		/// menuEditTopicMoveUp
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuEditTopicMoveUp;
		/// <summary>
		/// menuEditTopicMoveDown
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuEditTopicMoveDown;
		/// <summary>
		/// menuEditTopicDuplicate
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem menuEditTopicDuplicate;
		/// <summary>
		/// toolButtonTopicDuplicate
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem toolButtonTopicDuplicate;

		/// <summary>
		/// The single document model for this window; it is only ever emptied with Clear and
		/// reloaded, never replaced, so the view keeps sharing the same instance it is given in
		/// OnLoad.
		/// </summary>
		private Classes.File m_oFileRSS = new Classes.File();

		/// <summary>
		/// Initializes a new instance of the FormWriteRSS class.
		/// </summary>
		public FormWriteRSS()
		{
			// Designer setup must run first, because every handler below attaches to controls it
			// creates.
			InitializeComponent();


			// 「File」メニューのイベント登録
			menuFileNew.Click += new System.EventHandler(this.toolButtonNew_Click);
			// Menu items and toolbar buttons share the same New/Open/Save handlers, so both paths
			// behave identically.
			menuFileOpen.Click += new System.EventHandler(this.toolButtonOpen_Click);
			menuFileSave.Click += new System.EventHandler(this.toolButtonSave_Click);
			menuFileSaveAs.Click += new System.EventHandler(this.menuFileSaveAs_Click);
			menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
			// 「Edit」メニューのイベント登録
			menuEditChannelCreate.Click += new System.EventHandler(this.viewStructureRSS.ChannelCreate);
			// Edit commands bypass the form and call the view directly; the form does not refresh
			// anything after them.
			menuEditChannelDelete.Click += new System.EventHandler(this.viewStructureRSS.ChannelDelete);
			menuEditTopicCreate.Click   += new System.EventHandler(this.viewStructureRSS.TopicCreate);
			menuEditTopicDuplicate.Click += new System.EventHandler(this.viewStructureRSS.TopicDuplicate);
			menuEditTopicDelete.Click   += new System.EventHandler(this.viewStructureRSS.TopicDelete);
			menuEditTopicMoveUp.Click   += new System.EventHandler(this.viewStructureRSS.TopicMoveUp);
			menuEditTopicMoveDown.Click += new System.EventHandler(this.viewStructureRSS.TopicMoveDown);
			// 「Tools」メニューのイベント登録
			menuToolsOptions.Click += new System.EventHandler(this.menuToolsOptions_Click);
			// 「Help」メニューのイベント登録
			menuHelpAbout.Click += new System.EventHandler(this.menuHelpAbout_Click);

			// ツールバーのイベント登録
			toolButtonNew.Click += new System.EventHandler(this.toolButtonNew_Click);
			toolButtonOpen.Click += new System.EventHandler(this.toolButtonOpen_Click);
			toolButtonSave.Click += new System.EventHandler(this.toolButtonSave_Click);
			// チャンネルボタンのイベント登録
			this.toolButtonChannelCreate.Click += new EventHandler(this.viewStructureRSS.ChannelCreate);
			// The toolbar drop-down items reuse the same view methods as the Edit menu items.
			this.toolButtonChannelDelete.Click += new EventHandler(this.viewStructureRSS.ChannelDelete);
			// トピックのボタンのイベント登録
			this.toolButtonTopicCreate.Click += new EventHandler(this.viewStructureRSS.TopicCreate);
			this.toolButtonTopicDuplicate.Click += new EventHandler(this.viewStructureRSS.TopicDuplicate);
			this.toolButtonTopicDelete.Click += new EventHandler(this.viewStructureRSS.TopicDelete);
			this.toolButtonTopicMoveUp.Click += new EventHandler(this.viewStructureRSS.TopicMoveUp);
			this.toolButtonTopicMoveDown.Click += new EventHandler(this.viewStructureRSS.TopicMoveDown);


			// ローカライズされるウィンドウのリストに登録
			Localizer.Main.Windows.Add(this);
			// ウィンドウをローカライズ
			Localizer.Main.LocalizeWindows();

			// The form is added to Localizer.Main.Windows before LocalizeWindows is called, so it
			// is in the list when that pass runs.
			return;
		}

		/// <summary>
		/// メインウィンドウの表示が始まる直前に発生します。
		/// </summary>
		protected override void  OnLoad(EventArgs e)
		{
			// Calls the base class first, so handlers of the Load event run before the model is
			// attached.
			base.OnLoad(e);

			// The designer leaves FileRSS null; the view gets the shared model here, before any
			// load or new-file step fills it.
			this.viewStructureRSS.FileRSS = m_oFileRSS;

			// 最近開いたファイルメニューのロード
			this.RecentMenuLoad();

			// With AutoLoad on, the last saved path is opened silently; if that load fails, for
			// example because the file was moved, the window falls back to a fresh document
			// instead of showing an error.
			if (Options.Main.AutoLoad)
			{	// 自動ロード

				if (this.OpenRSS(Options.Main.LastPath, true)) { ; }
				else
				{
					// Called with null sender and args; the New handler does not read either.
					this.toolButtonNew_Click(null, null);
				}
			}
			else
			{	// 新規に作成
				this.toolButtonNew_Click(null, null);
			}
		}

		/// <summary>
		/// メインウィンドウの終了が始まる直前に発生します。
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			// Runs before the base call, so an auto-save of a file that has never been saved opens
			// the save dialog while the window is still open.
			this.SaveRSS();

			// 最後に開いたファイル
			Options.Main.LastPath = this.m_oFileRSS.FilePath;

			// LastPath is read from the model after the save attempt, so a path chosen in that
			// save dialog is the one recorded for the next AutoLoad.
			base.OnClosing (e);
		}

		#region ILocaliseWindow メンバ

		/// <summary>
		/// ローカライズが必要なときに発生します。
		/// </summary>
		public void OnLocalize()
		{
			// Suspending layout batches the many Text changes below into a single layout pass at
			// ResumeLayout.
			this.SuspendLayout();

			#region ローカライズ
			// Any exception thrown by a lookup ends the remaining assignments; texts already set
			// keep their new values and the rest keep their old ones.
			try
			{
				// Each Get call pairs a resource key with the English text shown in the designer.
				MELSALIO.RSS.Classes.Localization.Localizer objPack = MELSALIO.RSS.Classes.Localization.Localizer.Main;

				#region メニュー
				// 「ファイル」メニュー
				this.menuFile.Text                     = objPack.Get("Forms-Writer-Main-Menu-File-Title", "File");
				this.menuFileNew.Text                  = objPack.Get("Forms-Writer-Main-Menu-File-New", "New");
				this.menuFileOpen.Text                 = objPack.Get("Forms-Writer-Main-Menu-File-Open", "Open...");
				this.menuFileOpenRecent.Text           = objPack.Get("Forms-Writer-Main-Menu-File-OpenRecent", "Open recent");
				this.menuFileSave.Text                 = objPack.Get("Forms-Writer-Main-Menu-File-Save", "Save");
				this.menuFileSaveAs.Text               = objPack.Get("Forms-Writer-Main-Menu-File-SaveAs", "Save as...");
				this.menuFileExit.Text                 = objPack.Get("Forms-Writer-Main-Menu-File-Exit", "Exit");
				// 「編集」メニュー
				this.menuEdit.Text                     = objPack.Get("Forms-Writer-Main-Menu-Edit-Title", "Edit");
				this.menuEditChannelCreate.Text        = objPack.Get("Forms-Writer-Main-Menu-Edit-ChannelCreate", "Create new channel");
				this.menuEditChannelDelete.Text        = objPack.Get("Forms-Writer-Main-Menu-Edit-ChannelDelete", "Delete current channel...");
				this.menuEditTopicCreate.Text          = objPack.Get("Forms-Writer-Main-Menu-Edit-TopicCreate", "Create new message in current channel");
				this.menuEditTopicDuplicate.Text       = objPack.Get("Forms-Writer-Main-Menu-Edit-TopicDuplicate", "Create copy of current message");
				this.menuEditTopicDelete.Text          = objPack.Get("Forms-Writer-Main-Menu-Edit-TopicDelete", "Delete current message...");
				this.menuEditTopicMoveUp.Text          = objPack.Get("Forms-Writer-Main-Menu-Edit-TopicMoveUp", "Move current message up");
				this.menuEditTopicMoveDown.Text        = objPack.Get("Forms-Writer-Main-Menu-Edit-TopicMoveDown", "Move current message down");
				// 「ツール」
				this.menuTools.Text                    = objPack.Get("Forms-Writer-Main-Menu-Tools-Title", "Tools");
				this.menuToolsOptions.Text             = objPack.Get("Forms-Writer-Main-Menu-Tools-Options", "Options...");
				// 「ヘルプ」メニュー
				this.menuHelp.Text                     = objPack.Get("Forms-Writer-Main-Menu-Help-Title", "Help");
				this.menuHelpAbout.Text                = objPack.Get("Forms-Writer-Main-Menu-Help-About", "About...");
				// 「ファイルを開く」「保存」//
				this.openFileDialog1.Title             = objPack.Get("Forms-Writer-Main-Forms-Open", "Open RSS");
				this.saveFileDialog1.Title             = objPack.Get("Forms-Writer-Main-Forms-Save", "Save RSS");
				#endregion

				#region ツールバー
				// 「新規作成」
				this.toolButtonNew.Text                = objPack.Get("Forms-Writer-Main-Tools-New-Title", "");
				// The toolbar button titles default to empty strings, so these buttons show only
				// their icons unless a language pack supplies text.
				this.toolButtonNew.ToolTipText         = objPack.Get("Forms-Writer-Main-Tools-New-Tip", "Create new RSS file");
				// 「開く」
				this.toolButtonOpen.Text               = objPack.Get("Forms-Writer-Main-Tools-Open-Title", "");
				this.toolButtonOpen.ToolTipText        = objPack.Get("Forms-Writer-Main-Tools-Open-Tip", "Open existing RSS file...");
				// 「保存」
				this.toolButtonSave.Text               = objPack.Get("Forms-Writer-Main-Tools-Save-Title", "");
				this.toolButtonSave.ToolTipText        = objPack.Get("Forms-Writer-Main-Tools-Save-Tip", "Save current RSS file");
				// 「チャンネル」ボタン
				this.toolButtonChannel.Text            = objPack.Get("Forms-Writer-Main-Tools-Channel-Title", "Channel");
				this.toolButtonChannel.ToolTipText     = objPack.Get("Forms-Writer-Main-Tools-Channel-Tip", "Create or delete channels");
				// The drop-down items copy the menu texts, so these lines must stay after the menu
				// assignments above.
				this.toolButtonChannelCreate.Text      = this.menuEditChannelCreate.Text;
				this.toolButtonChannelDelete.Text      = this.menuEditChannelDelete.Text;
				// 「トピック」ボタン
				this.toolButtonTopic.Text              = objPack.Get("Forms-Writer-Main-Tools-Topic-Title", "Messages");
				this.toolButtonTopic.ToolTipText       = objPack.Get("Forms-Writer-Main-Tools-Topic-Tip", "Edit messagess in current channel");
				this.toolButtonTopicCreate.Text        = this.menuEditTopicCreate.Text;
				this.toolButtonTopicDuplicate.Text     = this.menuEditTopicDuplicate.Text;
				this.toolButtonTopicDelete.Text        = this.menuEditTopicDelete.Text;
				this.toolButtonTopicMoveUp.Text        = this.menuEditTopicMoveUp.Text;
				this.toolButtonTopicMoveDown.Text      = this.menuEditTopicMoveDown.Text;
				#endregion
			}
			catch {}
			#endregion

			// Runs outside the try block, so the view is localized even when a lookup above has
			// failed.
			this.viewStructureRSS.OnLocalize();

			this.ResumeLayout();

			return;

		}

		#endregion

		#region イベント

		/// <summary>
		/// 名前を付けて保存するメニューの場合
		/// </summary>
		private void menuFileSaveAs_Click(object sender, EventArgs e)
		{
			// Cancelling the dialog leaves both the path and the file untouched.
			if (this.saveFileDialog1.ShowDialog() != DialogResult.OK) { return; }

			// ファイルパス
			this.m_oFileRSS.FilePath = this.saveFileDialog1.FileName;

			// 保存を実行
			this.toolButtonSave_Click(sender, e);

			// With FilePath now non-empty, the Save handler skips its own dialog and writes
			// straight to the chosen name.
			return;
		}

		/// <summary>
		/// 「終了」メニュー
		/// </summary>
		private void menuFileExit_Click(object sender,EventArgs e)
		{
			// 終了
			this.Close();

			return;
		}

		/// <summary>
		/// 「オプションの変更」メニュー
		/// </summary>
		private void menuToolsOptions_Click(object sender,EventArgs e)
		{
			// Shown modally; the options it edits are read later through Options.Main, for example
			// by SaveRSS and RecentMenuLoad.
			Forms.FormOptions objOptions = new Forms.FormOptions();
			objOptions.ShowDialog();

			return;
		}

		/// <summary>
		/// 「バージョン情報の表示」メニュー
		/// </summary>
		private void menuHelpAbout_Click(object sender,EventArgs e)
		{
			Forms.FormAbout objAbout = new Forms.FormAbout();
			objAbout.ShowDialog();

			return;
		}

		#region ツールバー
		/// <summary>
		/// ツールバー「新規作成」
		/// </summary>
		private void toolButtonNew_Click(object sender,EventArgs e)
		{
			// 保存
			this.SaveRSS();

			// ファイルを開いていない状態にする、大きな木を完成させる
			this.m_oFileRSS.Clear();
			// Called with null arguments, so the new document starts with whatever channel and
			// topic the view creates for it.
			this.viewStructureRSS.ChannelCreate(null, null);
			// Runs after ChannelCreate, so the view has a channel to add this topic to.
			this.viewStructureRSS.TopicCreate(null, null);

			// 全てのコンパーネツ部品のコンテンツを反映する
			this.viewStructureRSS.SetToControls();

			// ステータスに表示
			this.toolStatusPath.Text = Localizer.Main.Get("Forms-Writer-Main-Other-NewRSS", "New RSS file");

			// 変更なし
			this.m_oFileRSS.Changed = false;

			// Changed is reset after the content is built, so the view's own create calls do not
			// count as unsaved edits when SaveRSS checks the flag later.
			return;
		}

		/// <summary>
		/// ツールバー「開く」
		/// </summary>
		private void toolButtonOpen_Click(object sender,EventArgs e)
		{
			// 保存
			this.SaveRSS();

			// ダイアログボックスで開く
			if (this.openFileDialog1.ShowDialog() != DialogResult.OK) { return; }

			// ファイルをクリア
			this.m_oFileRSS.Clear();

			// Open
			if (this.OpenRSS(this.openFileDialog1.FileName, false))
			{	// 最近開いたファイルメニューに記録
				// Only a successful load adds the path to the recent-files list.
				this.RecentAdd(this.openFileDialog1.FileName);
			}
			else
			{	// 読み込み失敗：クリアしたファイルを表示
				// The model was cleared before the load attempt, so a failed load leaves an empty
				// document; this refresh makes the view show it instead of the previous file's
				// contents.
				this.viewStructureRSS.SetToControls();
			}

			return;
		}

		/// <summary>
		/// ツールバー「保存」
		/// Save current RSS file
		/// </summary>
		private void toolButtonSave_Click(object sender, EventArgs e)
		{
			// An empty path means the document has never been saved, so the user is asked for a
			// name first.
			if (this.m_oFileRSS.FilePath.Length < 1)
			{	// 現在のファイルパスが無い場合は
				// Cancelling returns without writing and without changing FilePath.
				if (this.saveFileDialog1.ShowDialog() != DialogResult.OK) { return; }

				this.m_oFileRSS.FilePath = this.saveFileDialog1.FileName;
			}

			// XML形式で保存
			if (this.m_oFileRSS.ToXmlFile(this.m_oFileRSS.FilePath) == false)
			{	// 保存失敗
				// On failure the error box is shown and the method returns, so the path is not
				// added to the recent-files list.
				string strTextTitle   = Localizer.Main.Get("Messages-Titles-Error", "Error");
				string strTextContent = Localizer.Main.Get("Messages-Contents-FailedSaveRSS", "Failed to save RSS to specified file");
				System.Windows.Forms.MessageBox.Show(strTextContent, strTextTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Each successful save moves the path to the newest entry of the recent-files list and
			// rebuilds the menu.
			this.RecentAdd(this.m_oFileRSS.FilePath);
			
			return;
		}

		#endregion

		#endregion

		#region メソッド

		/// <summary>
		/// RSSの保存をチェックして保存する
		/// </summary>
		private void SaveRSS()
		{
			// ファイルを一切、読み込んでいない、
			// もしくはファイルに変更が無い場合は保存しない
			if (this.m_oFileRSS == null    ) { return; }
			// Nothing is written when the model has no unsaved changes, so New and Open do not
			// touch the disk for an unchanged file.
			if (this.m_oFileRSS.Changed == false) { return; }

			// 保存設定を反映
			if (!Options.Main.AutoSave) { return; }

			// With AutoSave on, this goes through the normal Save path, which prompts for a file
			// name when none is set yet.
			this.toolButtonSave_Click(null, null);

			return;
		}

		/// <summary>
		/// RSSファイルを開く
		/// </summary>
		private bool OpenRSS(string strFilePath, bool bSilent)
		{
			// ファイルロード
			if (this.m_oFileRSS.FromXmlFile(strFilePath) == false)
			{
				// Silent mode is used by the AutoLoad step in OnLoad, where the caller falls back
				// to a new document instead.
				if (bSilent == false)
				{
					string strTextTitle = Localizer.Main.Get("Messages-Titles-Error", "Error");
					string strTextContent = Localizer.Main.Get("Messages-Contents-FailedLoadRSS", "Failed to load RSS from specified file");
					System.Windows.Forms.MessageBox.Show(strTextContent, strTextTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				// On failure the view and status bar are not refreshed; callers decide what to
				// show.
				return false;
			}

			// 全てのコンパーネツ部品のコンテンツを反映する
			this.viewStructureRSS.SetToControls();

			// ステータス
			this.toolStatusPath.Text = this.m_oFileRSS.FilePath;
			// ファイル変更なし
			this.m_oFileRSS.Changed = false;

			// Changed is cleared after SetToControls, so pushing the loaded data into the controls
			// does not mark the file as edited.
			return true;
		}

		/// <summary>
		/// 最近開いたファイルメニュー「***」
		/// </summary>
		private void RecentMenuItem_Click(object sender,EventArgs e)
		{
			if (sender == null)                                       { return; }
			// An exact type match is required, so subclasses of ToolStripMenuItem are ignored.
			if (sender.GetType() != typeof(ToolStripMenuItem))        { return; }
			ToolStripMenuItem menu = sender as ToolStripMenuItem;

			if (menu.Tag == null)                                     { return; }
			// The Tag holds the full path set in RecentMenuLoad; anything else is ignored.
			if (menu.Tag.GetType() != typeof(string))                 { return; }

			// 保存
			this.SaveRSS();

			// Open
			this.OpenRSS( menu.Tag as string, false);

			// Unlike the Open button handler, this one does not call RecentAdd, so the
			// recent-files order stays the same after opening an entry.
			return;

		}

		/// <summary>
		/// 最近開いたファイルメニュー：初期化
		/// </summary>
		private void RecentMenuClear()
		{
			int nIndex;

			for (nIndex = 0; nIndex < this.menuFileOpenRecent.DropDownItems.Count; nIndex++)
			{	// メニュー項目のクリックイベント
				// Handlers are detached before the items are removed; the -= with a new delegate
				// works because delegates to the same method and target compare equal.
				this.menuFileOpenRecent.DropDownItems[nIndex].Click -= new EventHandler(this.RecentMenuItem_Click);
			}

			// メニュー項目を削除する
			this.menuFileOpenRecent.DropDownItems.Clear();
		}

		/// <summary>
		/// 最近開いたファイルメニュー：「ツール」-「オプション」より読み込む
		/// </summary>
		private void RecentMenuLoad()
		{
			// メニューの再構築
			this.RecentMenuClear();

			// オプション取得
			Options objOption = Options.Main.GetOptions("Recent");
			// A missing "Recent" options node leaves the submenu empty after the clear above.
			if (objOption      == null) { return; }
			if (objOption.XmlNode == null) { return; }

			// At most the first 20 stored entries are read; with 25 child nodes, nodes 0 to 19 are
			// read and 20 to 24 are ignored.
			int nCount = System.Math.Min(20, objOption.XmlNode.ChildNodes.Count);
			for (int nIndex = 0; nIndex < nCount; nIndex++)
			{
				string strPath = objOption.XmlNode.ChildNodes[nIndex].InnerText;
				if (strPath       == null) { continue; }
				// Empty entries are skipped, so the submenu can end up with fewer items than the
				// nodes that were read.
				if (strPath.Length <  1  ) { continue; }

				// Any exception from the existence check or the menu insert skips that entry only,
				// and the loop goes on.
				try
				{
					// ファイルが見つからなかった場合は、メニュー追加をスキップ
					if (System.IO.File.Exists(strPath) == false) { continue; }

					// ファイルパスをメニューに追加する
					ToolStripMenuItem objItem = new ToolStripMenuItem(strPath);
					objItem.Tag   = strPath;
					objItem.Click += new EventHandler(this.RecentMenuItem_Click);
					// Each item is inserted at position 0, so child nodes later in the list appear
					// higher in the menu; with nodes A, B, C the menu reads C, B, A.
					this.menuFileOpenRecent.DropDownItems.Insert(0, objItem);
				}
				catch { ; }
			}

			return;
		}

		/// <summary>
		/// 最近開いたファイルメニュー：「ツール」-「オプション」に追加
		/// </summary>
		private void RecentAdd(string strFilePath)
		{
			// オプション取得
			Options objOption = Options.Main.GetOptions("Recent");
			if (objOption      == null) { return; }
			if (objOption.XmlNode == null) { return; }

			// ファイルパス 既に存在するファイルパスは削除する
			this.RecentRemove(strFilePath);

			// The old entry is removed first, so a path already in the list appears only once and
			// its position is rebuilt from the new value.
			objOption.AddValue("file", strFilePath);

			// メニューの再構築
			this.RecentMenuLoad();

			return;
		}

		/// <summary>
		/// 最近開いたファイルメニュー：「ツール」-「オプション」削除
		/// </summary>
		private void RecentRemove(string strFilePath)
		{
			// オプション取得
			Options objOption = Options.Main.GetOptions("Recent");
			if (objOption      == null) { return; }
			if (objOption.XmlNode == null) { return; }

			// ファイルパス 既に存在するファイルパスは削除する
			for (int nIndex = 0; nIndex < objOption.XmlNode.ChildNodes.Count; nIndex ++)
			{
				// Each stored path is compared case-insensitively against the given one.
				string strPath = objOption.XmlNode.ChildNodes[nIndex].InnerText;
				if (strPath       == null) { continue; }
				if (strPath.Length <  1  ) { continue; }

				if (strPath.ToLower() == strFilePath.ToLower())
				{
					// Only the first match is removed, and the loop stops there, so it never reads
					// past an index that removal has shifted.
					objOption.RemoveValue(nIndex);
					return;
				}
			}

			return;
		}

		#endregion


		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never creates components, so the guard skips this step and only
			// the base class disposes the controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード 

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWriteRSS));
			this.menuMain = new MELSALIO.RSS.Controls.Strips.MenuStripCustom();
			this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFileNew = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFileOpenRecent = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFileSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuFileSave = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFileSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.menuFileExit = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEditChannelCreate = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEditChannelDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEditSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuEditTopicCreate = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEditTopicDuplicate = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEditTopicDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEditSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.menuEditTopicMoveUp = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEditTopicMoveDown = new System.Windows.Forms.ToolStripMenuItem();
			this.menuTools = new System.Windows.Forms.ToolStripMenuItem();
			this.menuToolsOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.menuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip1 = new MELSALIO.RSS.Controls.Strips.StatusStripCustom();
			this.toolStatusPath = new System.Windows.Forms.ToolStripStatusLabel();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.viewStructureRSS = new ViewStructure();
			this.toolStrip1 = new MELSALIO.RSS.Controls.Strips.ToolStripCustom();
			this.toolButtonNew = new System.Windows.Forms.ToolStripButton();
			this.toolButtonOpen = new System.Windows.Forms.ToolStripButton();
			this.toolButtonSave = new System.Windows.Forms.ToolStripButton();
			this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolButtonChannel = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolButtonChannelCreate = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButtonChannelDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButtonTopic = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolButtonTopicCreate = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButtonTopicDuplicate = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButtonTopicDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButtonTopicSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolButtonTopicMoveUp = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButtonTopicMoveDown = new System.Windows.Forms.ToolStripMenuItem();
			this.menuMain.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuMain
			// 
			this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuTools,
            this.menuHelp});
			this.menuMain.Location = new System.Drawing.Point(0, 0);
			this.menuMain.Name = "menuMain";
			this.menuMain.Padding = new System.Windows.Forms.Padding(1, 1, 0, 2);
			this.menuMain.Size = new System.Drawing.Size(632, 24);
			this.menuMain.TabIndex = 0;
			this.menuMain.Text = "menuStrip1";
			// 
			// menuFile
			// 
			this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileNew,
            this.menuFileOpen,
            this.menuFileOpenRecent,
            this.menuFileSeparator1,
            this.menuFileSave,
            this.menuFileSaveAs,
            this.menuFileSeparator2,
            this.menuFileExit});
			this.menuFile.Name = "menuFile";
			this.menuFile.Size = new System.Drawing.Size(35, 21);
			this.menuFile.Text = "File";
			// 
			// menuFileNew
			// 
			this.menuFileNew.Name = "menuFileNew";
			this.menuFileNew.Size = new System.Drawing.Size(148, 22);
			this.menuFileNew.Text = "New";
			// 
			// menuFileOpen
			// 
			this.menuFileOpen.Name = "menuFileOpen";
			this.menuFileOpen.Size = new System.Drawing.Size(148, 22);
			this.menuFileOpen.Text = "Open...";
			// 
			// menuFileOpenRecent
			// 
			this.menuFileOpenRecent.Name = "menuFileOpenRecent";
			this.menuFileOpenRecent.Size = new System.Drawing.Size(148, 22);
			this.menuFileOpenRecent.Text = "Open Recent";
			// 
			// menuFileSeparator1
			// 
			this.menuFileSeparator1.Name = "menuFileSeparator1";
			this.menuFileSeparator1.Size = new System.Drawing.Size(145, 6);
			// 
			// menuFileSave
			// 
			this.menuFileSave.Name = "menuFileSave";
			this.menuFileSave.Size = new System.Drawing.Size(148, 22);
			this.menuFileSave.Text = "Save";
			// 
			// menuFileSaveAs
			// 
			this.menuFileSaveAs.Name = "menuFileSaveAs";
			this.menuFileSaveAs.Size = new System.Drawing.Size(148, 22);
			this.menuFileSaveAs.Text = "Save As...";
			// 
			// menuFileSeparator2
			// 
			this.menuFileSeparator2.Name = "menuFileSeparator2";
			this.menuFileSeparator2.Size = new System.Drawing.Size(145, 6);
			// 
			// menuFileExit
			// 
			this.menuFileExit.Name = "menuFileExit";
			this.menuFileExit.Size = new System.Drawing.Size(148, 22);
			this.menuFileExit.Text = "Exit";
			// 
			// menuEdit
			// 
			this.menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEditChannelCreate,
            this.menuEditChannelDelete,
            this.menuEditSeparator1,
            this.menuEditTopicCreate,
            this.menuEditTopicDuplicate,
            this.menuEditTopicDelete,
            this.menuEditSeparator2,
            this.menuEditTopicMoveUp,
            this.menuEditTopicMoveDown});
			this.menuEdit.Name = "menuEdit";
			this.menuEdit.Size = new System.Drawing.Size(37, 21);
			this.menuEdit.Text = "Edit";
			// 
			// menuEditChannelCreate
			// 
			this.menuEditChannelCreate.Name = "menuEditChannelCreate";
			this.menuEditChannelCreate.Size = new System.Drawing.Size(256, 22);
			this.menuEditChannelCreate.Text = "Create new channel";
			// 
			// menuEditChannelDelete
			// 
			this.menuEditChannelDelete.Name = "menuEditChannelDelete";
			this.menuEditChannelDelete.Size = new System.Drawing.Size(256, 22);
			this.menuEditChannelDelete.Text = "Delete current channel";
			// 
			// menuEditSeparator1
			// 
			this.menuEditSeparator1.Name = "menuEditSeparator1";
			this.menuEditSeparator1.Size = new System.Drawing.Size(253, 6);
			// 
			// menuEditTopicCreate
			// 
			this.menuEditTopicCreate.Name = "menuEditTopicCreate";
			this.menuEditTopicCreate.Size = new System.Drawing.Size(256, 22);
			this.menuEditTopicCreate.Text = "Create new topic in current channel";
			// 
			// menuEditTopicDuplicate
			// 
			this.menuEditTopicDuplicate.Name = "menuEditTopicDuplicate";
			this.menuEditTopicDuplicate.Size = new System.Drawing.Size(256, 22);
			this.menuEditTopicDuplicate.Text = "Create copy of current topic";
			// 
			// menuEditTopicDelete
			// 
			this.menuEditTopicDelete.Name = "menuEditTopicDelete";
			this.menuEditTopicDelete.Size = new System.Drawing.Size(256, 22);
			this.menuEditTopicDelete.Text = "Delete current topic";
			// 
			// menuEditSeparator2
			// 
			this.menuEditSeparator2.Name = "menuEditSeparator2";
			this.menuEditSeparator2.Size = new System.Drawing.Size(253, 6);
			// 
			// menuEditTopicMoveUp
			// 
			this.menuEditTopicMoveUp.Name = "menuEditTopicMoveUp";
			this.menuEditTopicMoveUp.Size = new System.Drawing.Size(256, 22);
			this.menuEditTopicMoveUp.Text = "Move current topic up";
			// 
			// menuEditTopicMoveDown
			// 
			this.menuEditTopicMoveDown.Name = "menuEditTopicMoveDown";
			this.menuEditTopicMoveDown.Size = new System.Drawing.Size(256, 22);
			this.menuEditTopicMoveDown.Text = "Move current topic down";
			// 
			// menuTools
			// 
			this.menuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolsOptions});
			this.menuTools.Name = "menuTools";
			this.menuTools.Size = new System.Drawing.Size(44, 21);
			this.menuTools.Text = "Tools";
			// 
			// menuToolsOptions
			// 
			this.menuToolsOptions.Name = "menuToolsOptions";
			this.menuToolsOptions.Size = new System.Drawing.Size(134, 22);
			this.menuToolsOptions.Text = "Options...";
			// 
			// menuHelp
			// 
			this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHelpAbout});
			this.menuHelp.Name = "menuHelp";
			this.menuHelp.Size = new System.Drawing.Size(40, 21);
			this.menuHelp.Text = "Help";
			// 
			// menuHelpAbout
			// 
			this.menuHelpAbout.Name = "menuHelpAbout";
			this.menuHelpAbout.Size = new System.Drawing.Size(126, 22);
			this.menuHelpAbout.Text = "About...";
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStatusPath});
			this.statusStrip1.Location = new System.Drawing.Point(0, 424);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(632, 22);
			this.statusStrip1.TabIndex = 2;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStatusPath
			// 
			this.toolStatusPath.Name = "toolStatusPath";
			this.toolStatusPath.Size = new System.Drawing.Size(13, 17);
			this.toolStatusPath.Text = "  ";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "RSS Files|*.xml;*.rss|All Files|*.*";
			this.openFileDialog1.Title = "Open RSS";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xml";
			this.saveFileDialog1.Filter = "RSS Files|*.xml;*.rss|All Files|*.*";
			this.saveFileDialog1.Title = "Save RSS";
			// 
			// viewStructureRSS
			// 
			this.viewStructureRSS.Dock = System.Windows.Forms.DockStyle.Fill;
			this.viewStructureRSS.FileRSS = null;
			this.viewStructureRSS.Location = new System.Drawing.Point(0, 49);
			this.viewStructureRSS.Name = "viewStructureRSS";
			this.viewStructureRSS.Size = new System.Drawing.Size(632, 375);
			this.viewStructureRSS.TabIndex = 4;
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonNew,
            this.toolButtonOpen,
            this.toolButtonSave,
            this.toolSeparator1,
            this.toolButtonChannel,
            this.toolButtonTopic});
			this.toolStrip1.Location = new System.Drawing.Point(0, 24);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Padding = new System.Windows.Forms.Padding(2, 0, 1, 0);
			this.toolStrip1.Size = new System.Drawing.Size(632, 25);
			this.toolStrip1.TabIndex = 1;
			this.toolStrip1.Text = "Main";
			// 
			// toolButtonNew
			// 
			this.toolButtonNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
			this.toolButtonNew.Image = global::MELSALIO.RSS.Properties.Resources_Writer.New;
			this.toolButtonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonNew.Name = "toolButtonNew";
			this.toolButtonNew.Size = new System.Drawing.Size(23, 22);
			this.toolButtonNew.Text = "";
			this.toolButtonNew.ToolTipText = "Create new RSS file";
			// 
			// toolButtonOpen
			// 
			this.toolButtonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
			this.toolButtonOpen.Image = global::MELSALIO.RSS.Properties.Resources_Writer.Open;
			this.toolButtonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonOpen.Name = "toolButtonOpen";
			this.toolButtonOpen.Size = new System.Drawing.Size(23, 22);
			this.toolButtonOpen.Text = "";
			this.toolButtonOpen.ToolTipText = "Open existing RSS file...";
			// 
			// toolButtonSave
			// 
			this.toolButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
			this.toolButtonSave.Image = global::MELSALIO.RSS.Properties.Resources_Writer.Save;
			this.toolButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonSave.Name = "toolButtonSave";
			this.toolButtonSave.Size = new System.Drawing.Size(23, 22);
			this.toolButtonSave.Text = "";
			this.toolButtonSave.ToolTipText = "Save current RSS file";
			// 
			// toolSeparator1
			// 
			this.toolSeparator1.Name = "toolSeparator1";
			this.toolSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolButtonChannel
			// 
			this.toolButtonChannel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolButtonChannel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonChannelCreate,
            this.toolButtonChannelDelete});
			this.toolButtonChannel.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonChannel.Image")));
			this.toolButtonChannel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonChannel.Name = "toolButtonChannel";
			this.toolButtonChannel.Size = new System.Drawing.Size(59, 22);
			this.toolButtonChannel.Text = "Channel";
			this.toolButtonChannel.ToolTipText = "Create or delete channels";
			// 
			// toolButtonChannelCreate
			// 
			this.toolButtonChannelCreate.Name = "toolButtonChannelCreate";
			this.toolButtonChannelCreate.Size = new System.Drawing.Size(194, 22);
			this.toolButtonChannelCreate.Text = "Create new channel";
			// 
			// toolButtonChannelDelete
			// 
			this.toolButtonChannelDelete.Name = "toolButtonChannelDelete";
			this.toolButtonChannelDelete.Size = new System.Drawing.Size(194, 22);
			this.toolButtonChannelDelete.Text = "Delete current channel";
			// 
			// toolButtonTopic
			// 
			this.toolButtonTopic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolButtonTopic.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonTopicCreate,
            this.toolButtonTopicDuplicate,
            this.toolButtonTopicDelete,
            this.toolButtonTopicSeparator1,
            this.toolButtonTopicMoveUp,
            this.toolButtonTopicMoveDown});
			this.toolButtonTopic.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonTopic.Image")));
			this.toolButtonTopic.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonTopic.Name = "toolButtonTopic";
			this.toolButtonTopic.Size = new System.Drawing.Size(45, 22);
			this.toolButtonTopic.Text = "Topic";
			this.toolButtonTopic.ToolTipText = "Edit topics in current channel";
			// 
			// toolButtonTopicCreate
			// 
			this.toolButtonTopicCreate.Name = "toolButtonTopicCreate";
			this.toolButtonTopicCreate.Size = new System.Drawing.Size(252, 22);
			this.toolButtonTopicCreate.Text = "Create new topic in curent channel";
			// 
			// toolButtonTopicDuplicate
			// 
			this.toolButtonTopicDuplicate.Name = "toolButtonTopicDuplicate";
			this.toolButtonTopicDuplicate.Size = new System.Drawing.Size(252, 22);
			this.toolButtonTopicDuplicate.Text = "Create copy of curent topic";
			// 
			// toolButtonTopicDelete
			// 
			this.toolButtonTopicDelete.Name = "toolButtonTopicDelete";
			this.toolButtonTopicDelete.Size = new System.Drawing.Size(252, 22);
			this.toolButtonTopicDelete.Text = "Delete current topic";
			// 
			// toolButtonTopicSeparator1
			// 
			this.toolButtonTopicSeparator1.Name = "toolButtonTopicSeparator1";
			this.toolButtonTopicSeparator1.Size = new System.Drawing.Size(249, 6);
			// 
			// toolButtonTopicMoveUp
			// 
			this.toolButtonTopicMoveUp.Name = "toolButtonTopicMoveUp";
			this.toolButtonTopicMoveUp.Size = new System.Drawing.Size(252, 22);
			this.toolButtonTopicMoveUp.Text = "Move current topic up";
			// 
			// toolButtonTopicMoveDown
			// 
			this.toolButtonTopicMoveDown.Name = "toolButtonTopicMoveDown";
			this.toolButtonTopicMoveDown.Size = new System.Drawing.Size(252, 22);
			this.toolButtonTopicMoveDown.Text = "Move current topic down";
			// 
			// FormWriteRSS
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(632, 446);
			this.Controls.Add(this.viewStructureRSS);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.menuMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuMain;
			this.MinimumSize = new System.Drawing.Size(400, 300);
			this.Name = "FormWriteRSS";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MELSALIO-RssTools : WriteRSS";
			this.menuMain.ResumeLayout(false);
			this.menuMain.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion 
	}
}
