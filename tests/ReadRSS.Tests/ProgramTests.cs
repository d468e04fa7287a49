using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MELSALIO.RSS.Classes;
using MELSALIO.RSS.Classes.Localization;
using MELSALIO.RSS.Classes.Reader;
using MELSALIO.RSS.Controls.Tabs;
using MELSALIO.RSS.Forms;
using Xunit;
using File = System.IO.File;

namespace RssTools.Tests
{
	/// <summary>
	/// The jobs of ReadRSS, through a real FormReadRSS and a feed server on 127.0.0.1.
	/// </summary>
	public class ProgramTests : IDisposable
	{
		private readonly FeedServer m_oServer = new FeedServer();
		private FormReadRSS m_oForm;

		public ProgramTests()
		{
			Options.Main.FromXmlFile("missing.Options");
			if (Directory.Exists(Feed.GetFolderPath())) Directory.Delete(Feed.GetFolderPath(), true);
			m_oServer.Put("/news", FeedServer.Rss("Apple", "Banana", "Cherry"));
		}

		public void Dispose()
		{
			Close();
			Localizer.Main.Clear();
			m_oServer.Dispose();
		}

		private string LocalFeeds
		{
			get { return "<folder title=\"Root\" expanded=\"1\"><feed type=\"100\" title=\"Local\" url=\"" + m_oServer.Address + "news\" key=\"local\" update=\"-20\" updated=\"0\" /></folder>"; }
		}

		private void Start(string strFeedsXml)
		{
			Options.Main.GetOptions("Feeds").XmlNode.InnerXml = strFeedsXml;
			m_oForm = new FormReadRSS();
			m_oForm.Show();
			Application.DoEvents();
		}

		private void Close()
		{
			if (m_oForm == null || m_oForm.IsDisposed) return;
			m_oForm.Close();
			Localizer.Main.Windows.Remove(m_oForm);
			m_oForm.Dispose();
		}

		private void Click(params string[] arrMenu) { Ui.Menu(m_oForm, arrMenu).PerformClick(); }

		private TreeView Tree { get { return Ui.Find<TreeView>(m_oForm, "treeViewFeeds"); } }

		private TreeNode NodeOf(string strTitle)
		{
			return All(Tree.Nodes).FirstOrDefault(n => n.Text == strTitle || n.Text.StartsWith(strTitle + " ("));
		}

		private static IEnumerable<TreeNode> All(TreeNodeCollection oNodes)
		{
			foreach (TreeNode oNode in oNodes)
			{
				yield return oNode;
				foreach (TreeNode oSub in All(oNode.Nodes)) yield return oSub;
			}
		}

		private ListView Messages { get { return Ui.Find<ListView>(m_oForm, "listViewItems"); } }

		private string[] MessageTitles { get { return Messages.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray(); } }

		private ToolStripItem FeedTool(string strName) { return Ui.Find<ToolStrip>(m_oForm, "toolStripSettings").Items[strName]; }

		private TabStrip Tabs { get { return Ui.Find<TabStrip>(m_oForm, "toolStripViews"); } }

		private string[] TabTexts { get { return Tabs.Items.OfType<TabStripButton>().Where(b => !(b.Tag is string)).Select(b => b.Text).ToArray(); } }

		/// <summary>Opens the local feed and waits for its messages.</summary>
		private void OpenLocalFeed()
		{
			Start(LocalFeeds);
			Tree.SelectedNode = NodeOf("Local");
			Assert.True(Ui.WaitFor(() => MessageTitles.Length == 3));
		}

		private void SelectMessage(int nIndex)
		{
			Messages.SelectedItems.Clear();
			Messages.Items[nIndex].Selected = true;
			Messages.Items[nIndex].Focused = true;
		}

		[Fact]
		public void StartWithoutFeedsImportsTheCheckedDefaults()
		{
			string strDialog = Ui.Answer(() => Start(""), f =>
			{
				TreeView oList = Ui.Find<TreeView>(f, "treeView");
				Assert.Equal(new[] { "Ubuntu", "Ubuntu News" }, oList.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
				oList.Nodes[0].Nodes[1].Checked = false;
				Ui.Press(f, "OK");
			});

			Assert.Equal("FormImportFeeds", strDialog);
			Assert.Equal(new[] { "Ubuntu" }, NodeOf("Titles").Nodes.Cast<TreeNode>().Select(n => n.Text));
		}

		[Fact]
		public void AnUnreadableDefaultListClosesTheImportDialog()
		{
			FormImportFeeds oDialog = new FormImportFeeds();
			oDialog.OpmlString = "<opml><body /></opml>";
			Timer oTooLate = new Timer();
			oTooLate.Interval = 3000;
			oTooLate.Tick += delegate { oTooLate.Stop(); Ui.Press(oDialog, "OK"); };
			oTooLate.Start();
			Assert.Equal(DialogResult.Cancel, oDialog.ShowDialog());
			oTooLate.Dispose();
		}

		[Fact]
		public void ExitSavesTheTreeAndReadStatesAndRemovesLeftoverFiles()
		{
			OpenLocalFeed();
			SelectMessage(0);
			FeedTool("toolStripButtonMarkAsRead").PerformClick();
			const string c_strTitle = "Bob's \"Quoted\" & <Feed>";
			((Feed)NodeOf("Local").Tag).Title = c_strTitle;
			((Folder)NodeOf("Message Folders").Tag).Folders.Add(new Folder { Title = "A \"Folder\"" });
			File.WriteAllText(Path.Combine(Feed.GetFolderPath(), "old.temp"), "");
			File.WriteAllText(Path.Combine(Feed.GetFolderPath(), "orphan"), "");

			Click("menuFile", "menuFileExit");

			Assert.Equal(new[] { "local" }, Directory.GetFiles(Feed.GetFolderPath()).Select(Path.GetFileName));
			Start(Options.Main.GetOptions("Feeds").XmlNode.InnerXml);
			Assert.Equal(c_strTitle + " (2)", NodeOf(c_strTitle).Text);
			Assert.NotNull(NodeOf("A \"Folder\""));
		}

		[Fact]
		public void AnOpmlFileJoinsTheTree()
		{
			string strPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".opml");
			File.WriteAllText(strPath, "<opml><body><outline title=\"News\"><outline title=\"Imported\" xmlUrl=\"http://127.0.0.1/i\" type=\"rss\" />" +
				"<outline title=\"Local\" xmlUrl=\"http://127.0.0.1/l\" type=\"rss\" /></outline></body></opml>");
			Start("<folder><folder title=\"News\"><feed title=\"Local\" url=\"http://127.0.0.1/local\" key=\"local\" /></folder></folder>");

			Ui.Answer(() => Click("menuFile", "menuFileImport", "menuFileImportFromOPML"), f => Ui.ChooseFile(f, strPath));
			File.Delete(strPath);

			Assert.True(Ui.WaitFor(() => NodeOf("News").Nodes.Count == 2));
			Assert.Equal(new[] { "Imported", "Local" }, NodeOf("News").Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));
			Assert.Equal("http://127.0.0.1/local", ((Feed)NodeOf("Local").Tag).Url);
		}

		[Fact]
		public void ANewFeedIsFetchedAndItsMessagesShown()
		{
			Start("<folder title=\"Root\" expanded=\"1\"><folder title=\"Empty\" expanded=\"0\"></folder></folder>");

			Ui.Answer(() => Click("menuFile", "menuFileNew", "menuFileNewFeed"), f =>
			{
				Ui.Find<TextBox>(f, "textBoxAddress").Text = m_oServer.Address + "news";
				Ui.Find<TextBox>(f, "textBoxName").Text = "Added";
				Ui.Press(f, "OK");
			});

			Assert.True(Ui.WaitFor(() => MessageTitles.Length == 3 && NodeOf("Added").Text == "Added (3)"));
			Assert.Equal(new[] { "Cherry", "Banana", "Apple" }, MessageTitles);
			Assert.True(Messages.Items[0].Font.Bold);
			Assert.Same(NodeOf("Message Folders"), NodeOf("Added").Parent);
			Assert.Equal("Added", Messages.Groups[0].Header);
		}

		[Fact]
		public void FoldersAreAddedRenamedAndDeleted()
		{
			Start(LocalFeeds);
			Tree.SelectedNode = NodeOf("Message Folders");

			Click("menuFile", "menuFileNew", "menuFileNewFolder");
			TreeNode oNode = NodeOf("New Folder");
			Assert.Same(oNode, Tree.SelectedNode);
			MethodInfo oAfterEdit = typeof(ViewFeeds).GetMethod("treeViewFeeds_AfterLabelEdit", BindingFlags.NonPublic | BindingFlags.Instance);
			NodeLabelEditEventArgs oEmpty = new NodeLabelEditEventArgs(oNode, "");
			oAfterEdit.Invoke(Ui.Find<ViewFeeds>(m_oForm, "viewTreeFeeds1"), new object[] { null, oEmpty });
			oAfterEdit.Invoke(Ui.Find<ViewFeeds>(m_oForm, "viewTreeFeeds1"), new object[] { null, new NodeLabelEditEventArgs(oNode, "Renamed") });
			Assert.True(oEmpty.CancelEdit);
			Assert.True(Ui.WaitFor(() => NodeOf("Renamed") != null));

			Ui.Answer(() => Click("menuFile", "menuFileDelete"), f => Ui.Press(f, "No"));
			Assert.NotNull(NodeOf("Renamed"));
			Ui.Answer(() => Click("menuFile", "menuFileDelete"), f => Ui.Press(f, "Yes"));
			Assert.Null(NodeOf("Renamed"));
			Tree.SelectedNode = NodeOf("Message Folders");
			Assert.Null(Ui.Answer(() => Click("menuFile", "menuFileDelete"), f => Ui.Press(f, "Yes")));
		}

		[Fact]
		public void PropertiesChangeTheSelectedFeed()
		{
			Start(LocalFeeds);
			Tree.SelectedNode = NodeOf("Local");
			Ui.WaitFor(() => MessageTitles.Length == 3);

			Ui.Answer(() => Click("menuFile", "menuFileProperties"), f =>
			{
				Assert.Equal(m_oServer.Address + "news", Ui.Find<TextBox>(f, "textBoxAddress").Text);
				Ui.Find<TextBox>(f, "textBoxName").Text = "Changed";
				Ui.Find<ComboBox>(f, "comboBoxRefresh").SelectedIndex = 5;
				Assert.Equal("FormOptionsReader", Ui.Answer(() => Ui.Press(f, "Change Default Values..."), o => Ui.Press(o, "Close")));
				Ui.Press(f, "OK");
			});

			Feed oFeed = (Feed)NodeOf("Changed").Tag;
			Assert.Equal(UpdateInfo.Types.Hour1, oFeed.Update.Type);
		}

		[Fact]
		public void MessagesAreMarkedFilteredAndDeleted()
		{
			OpenLocalFeed();

			SelectMessage(1);
			FeedTool("toolStripButtonMarkAsRead").PerformClick();
			Assert.True(Ui.WaitFor(() => !Messages.Items[1].Font.Bold));
			Assert.Equal("Local (2)", NodeOf("Local").Text);
			FeedTool("toolStripButtonMarkAsUnread").PerformClick();
			Assert.True(Ui.WaitFor(() => NodeOf("Local").Text == "Local (3)"));

			Assert.Equal(FeedTool("toolStripTextBoxSearch").Width, ((ToolStripTextBox)FeedTool("toolStripTextBoxSearch")).TextBox.Width);
			((ToolStripTextBox)FeedTool("toolStripTextBoxSearch")).Text = "cher";
			Assert.True(Ui.WaitFor(() => MessageTitles.Length == 1));
			Assert.Equal("Cherry", MessageTitles[0]);
			((ToolStripTextBox)FeedTool("toolStripTextBoxSearch")).Text = "";
			Assert.True(Ui.WaitFor(() => MessageTitles.Length == 3));

			SelectMessage(0);
			ToolStripItem oDelete = Messages.ContextMenuStrip.Items["contextMenuFeedItemDelete"];
			Ui.Answer(() => oDelete.PerformClick(), f => Ui.Press(f, "No"));
			Assert.Equal(3, MessageTitles.Length);
			Ui.Answer(() => oDelete.PerformClick(), f => Ui.Press(f, "Yes"));
			Assert.True(Ui.WaitFor(() => MessageTitles.Length == 2));
			Assert.DoesNotContain("Cherry", MessageTitles);
		}

		[Fact]
		public void ArticlesAndWebPagesOpenInTabsThatSwitchListAndClose()
		{
			OpenLocalFeed();
			SelectMessage(2);
			Assert.True(Ui.WaitFor(() => Ui.Find<Label>(m_oForm, "summaryStrip").Text.StartsWith("Apple")));

			FeedTool("toolStripButtonViewArticle").PerformClick();
			Assert.Equal(new[] { "Local", "Apple" }, TabTexts);
			Assert.Equal("Apple", Tabs.SelectedTab.Text);
			Assert.True(Ui.WaitFor(() => !Messages.Items[2].Font.Bold));
			ToolStripTextBox oAddress = (ToolStripTextBox)((Control)Tabs.SelectedTab.Tag).Controls.OfType<ToolStrip>().Single().Items["txtAddress"];
			Assert.Equal(oAddress.Width, oAddress.TextBox.Width);

			MethodInfo oNavigating = typeof(ViewFeedItem).GetMethod("OnNavigating", BindingFlags.NonPublic | BindingFlags.Instance);
			oNavigating.Invoke(Ui.Find<ViewFeedItem>(m_oForm, "viewFeedItem1"), new object[] { null, new WebBrowserNavigatingEventArgs(new Uri("http://127.0.0.1/page"), "") });
			Assert.Equal(new[] { "Local", "Apple", "http://127.0.0.1/page" }, TabTexts);

			Tabs.Items.OfType<TabStripButton>().Single(b => "New Window".Equals(b.Tag)).PerformClick();
			Assert.Equal(4, TabTexts.Length);

			Tabs.Items["toolButtonWindows"].PerformClick();
			ContextMenuStrip oWindows = (ContextMenuStrip)typeof(FormReadRSS).GetField("contextMenuWindows", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_oForm);
			Assert.Equal(TabTexts.Length, oWindows.Items.Count);
			oWindows.Close();

			Tabs.Items.OfType<TabStripButton>().First(b => b.Text == "Apple").PerformClick();
			Assert.Equal("Apple", Tabs.SelectedTab.Text);
			Control oApple = (Control)Tabs.SelectedTab.Tag;
			Tabs.Items["toolButtonClose"].PerformClick();
			Assert.DoesNotContain("Apple", TabTexts);
			Assert.True(oApple.IsDisposed);
			typeof(ToolStripItem).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(Tabs.Items.OfType<TabStripButton>().First(b => b.Text == "http://127.0.0.1/page"), new object[] { EventArgs.Empty });
			Assert.DoesNotContain("http://127.0.0.1/page", TabTexts);
			Assert.Contains("Local", TabTexts);
		}

		[Fact]
		public void MessagesAreSentByMailAndToSharingPages()
		{
			string strLog = ViewTests.UseOpenerStandIn();
			OpenLocalFeed();
			SelectMessage(1);

			((ToolStripDropDownButton)FeedTool("toolStripButtonSend")).DropDownItems["toolStripButtonSendMail"].PerformClick();
			Assert.Equal(new[] { "mailto:?subject=Banana&body=http%3A%2F%2F127.0.0.1%2FBanana" }, ViewTests.Opened(strLog));

			((ToolStripDropDownButton)FeedTool("toolStripButtonSend")).DropDownItems["toolStripButtonSendTwitter"].PerformClick();
			ToolStrip oAddressBar = ((Control)Tabs.SelectedTab.Tag).Controls.OfType<ToolStrip>().Single();
			Assert.Equal("http://twitter.com/home?status=http%3A%2F%2F127.0.0.1%2FBanana%20Banana", oAddressBar.Items["txtAddress"].Text);
		}

		[Fact]
		public void OptionsAreStoredAndClearHistoryEmptiesFeeds()
		{
			Start(LocalFeeds);
			File.WriteAllText(Path.Combine(Feed.GetFolderPath(), "local"), "");

			Ui.Answer(() => Click("menuTools", "menuToolsOptions"), f =>
			{
				Assert.Equal("Manual refresh", Ui.Find<ComboBox>(f, "comboBoxRefresh").Text);
				Ui.Find<ComboBox>(f, "comboBoxRefresh").SelectedIndex = 2;
				Ui.Find<ComboBox>(f, "comboBoxHistory").SelectedIndex = 0;
				Ui.Find<NumericUpDown>(f, "numericConnectionsCount").Value = 2;
				Ui.Answer(() => Ui.Press(f, "Clear History..."), m => Ui.Press(m, "Yes"));
				Ui.Press(f, "Close");
			});

			Assert.Equal((int)UpdateInfo.Types.Minutes15, Options.Main.DefaultUpdateTime);
			Assert.Equal(Feed.c_nKeepAll, Options.Main.DefaultMessageHistory);
			Assert.Equal(2, Options.Main.AutoUpdateConnections);
			Assert.Empty(Directory.GetFiles(Feed.GetFolderPath()));
		}

		[Fact]
		public void ALanguageFileRelocalizesTheOpenWindows()
		{
			string strPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".Language");
			File.WriteAllText(strPath, "<language name=\"Deutsch\"><Forms><Reader><Main><Menu><File><Title>Datei</Title></File></Menu></Main>" +
				"<Views><Feed><Tools><Filter>Suche</Filter></Tools></Feed></Views></Reader></Forms></language>");
			Localizer.Main.Add(new List<string> { strPath });
			File.Delete(strPath);
			OpenLocalFeed();

			Ui.Answer(() => Click("menuTools", "menuToolsOptions"), f =>
			{
				Ui.Find<ComboBox>(f, "comboBoxLanguage").SelectedIndex = 0;
				Ui.Press(f, "Close");
			});

			Assert.Equal("Deutsch", Options.Main.Language);
			Assert.Equal("Datei", Ui.Menu(m_oForm, "menuFile").Text);
			Assert.Equal("Suche", FeedTool("toolStripLabelFilter").Text);
		}

		[Fact]
		public void AboutTreeToggleAndAutomaticUpdatesAndExit()
		{
			Start(LocalFeeds);

			string strAbout = null;
			Assert.Equal("FormAbout", Ui.Answer(() => Click("menuHelp", "menuHelpAbout"), f =>
			{
				strAbout = Ui.Find<Label>(f, "labelProduct").Text + "\n" + Ui.Find<Label>(f, "labelAbout").Text;
				f.Close();
			}));
			Assert.StartsWith("MELSALIO-RssTools\nVersion 1.3.1\r\n", strAbout);

			ToolStrip oMain = Ui.Find<ToolStrip>(m_oForm, "toolStripMain");
			oMain.Items["toolStripButtonCollapseTree"].PerformClick();
			Assert.False(Ui.Find<ViewFeeds>(m_oForm, "viewTreeFeeds1").Visible);
			oMain.Items["toolStripButtonCollapseTree"].PerformClick();
			Assert.True(Ui.Find<ViewFeeds>(m_oForm, "viewTreeFeeds1").Visible);

			oMain.Items["toolStripButtonUpdateFeeds"].PerformClick();
			Assert.True(Options.Main.AutoUpdateFeeds);

			Click("menuFile", "menuFileExit");
			Assert.False(m_oForm.Visible);
		}
	}
}
