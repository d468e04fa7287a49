using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using File = System.IO.File;
using MELSALIO.RSS.Classes;
using MELSALIO.RSS.Classes.Localization;
using MELSALIO.RSS.Forms;
using Xunit;

namespace RssTools.Tests
{
	public class WriteRssTests : IDisposable
	{
		// One folder that stays: Mono's file dialog remembers the last folder, and one that is gone makes it hang.
		private readonly string m_strDir = Path.Combine(Path.GetTempPath(), "writerss-tests");
		private FormWriteRSS m_oForm;

		public WriteRssTests()
		{
			Directory.CreateDirectory(m_strDir);
			Options.Main.FromXmlFile(Path.Combine(m_strDir, "missing.Options"));
			Options.Main.AutoLoad = false;
			Options.Main.AutoSave = false;
			Options.Main.ConfirmChannelDelete = false;
			Options.Main.ConfirmTopicDelete = false;
		}

		public void Dispose()
		{
			if (m_oForm != null)
			{
				Localizer.Main.Windows.Remove(m_oForm);
				m_oForm.Dispose();
			}
			foreach (string strFile in Directory.GetFiles(m_strDir)) File.Delete(strFile);
		}

		private string PathOf(string strName) { return Path.Combine(m_strDir, strName); }

		private FormWriteRSS Start()
		{
			m_oForm = new FormWriteRSS();
			m_oForm.Show();
			Application.DoEvents();
			return m_oForm;
		}

		private TreeView Tree { get { return Ui.Find<TreeView>(m_oForm, "treeViewStructure"); } }
		private ViewStructure Structure { get { return Ui.Find<ViewStructure>(m_oForm, "viewStructureRSS"); } }

		private void Click(params string[] arrMenu) { Ui.Menu(m_oForm, arrMenu).PerformClick(); }

		private void Select(TreeNode oNode) { Tree.SelectedNode = oNode; }

		private void SetTitle(string strTitle) { Ui.Find<TextBox>(m_oForm, "textBoxTitle").Text = strTitle; }

		private string[] SavedItemTitles(string strPath)
		{
			XmlDocument oDoc = new XmlDocument();
			oDoc.Load(strPath);
			return oDoc.SelectNodes("/rss/channel/item/title").Cast<XmlNode>().Select(n => n.InnerText).ToArray();
		}

		private void SaveTo(string strPath)
		{
			Structure.FileRSS.FilePath = strPath;
			Click("menuFile", "menuFileSave");
		}

		[Fact]
		public void StartWithoutAutoLoadGivesOneChannelWithOneMessage()
		{
			Start();

			Assert.Single(Tree.Nodes);
			Assert.Equal("Channel", Tree.Nodes[0].Text);
			Assert.Equal(new[] { "Message" }, Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
			Assert.False(Structure.FileRSS.Changed);
		}

		[Fact]
		public void StartWithAutoLoadOpensTheLastFile()
		{
			File.WriteAllText(PathOf("last.xml"), "<rss version=\"2.0\"><channel><title>News</title><item><title>One</title></item></channel></rss>");
			Options.Main.AutoLoad = true;
			Options.Main.LastPath = PathOf("last.xml");

			Start();

			Assert.Equal("News", Tree.Nodes[0].Text);
			Assert.Equal("One", Tree.Nodes[0].Nodes[0].Text);
			Assert.Equal(PathOf("last.xml"), Structure.FileRSS.FilePath);
		}

		[Fact]
		public void NewReplacesTheOpenFile()
		{
			Start();
			Click("menuEdit", "menuEditChannelCreate");
			Assert.Equal(2, Tree.Nodes.Count);

			Click("menuFile", "menuFileNew");

			Assert.Single(Tree.Nodes);
			Assert.Single(Tree.Nodes[0].Nodes);
			Assert.Equal("", Structure.FileRSS.FilePath);
		}

		[Fact]
		public void MessagesAreCreatedDuplicatedMovedAndDeletedInTheSavedFile()
		{
			Start();
			Select(Tree.Nodes[0].Nodes[0]);
			SetTitle("A");
			Click("menuEdit", "menuEditTopicCreate");
			SetTitle("B");
			Click("menuEdit", "menuEditTopicDuplicate");
			Assert.Equal("B", Tree.SelectedNode.Text);
			SetTitle("C");

			Click("menuEdit", "menuEditTopicMoveUp");            // A C B
			Select(Tree.Nodes[0].Nodes[0]);
			Click("menuEdit", "menuEditTopicMoveDown");          // C A B
			Select(Tree.Nodes[0].Nodes[2]);
			Click("menuEdit", "menuEditTopicDelete");            // C A
			SaveTo(PathOf("order.xml"));

			Assert.Equal(new[] { "C", "A" }, SavedItemTitles(PathOf("order.xml")));
		}

		[Fact]
		public void ChannelsAreCreatedAndDeletedFromTheToolbarAndContextMenus()
		{
			Start();
			ToolStripDropDownButton oChannel = (ToolStripDropDownButton)m_oForm.Controls.OfType<ToolStrip>()
				.SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(i => i.Name == "toolButtonChannel");

			oChannel.DropDownItems["toolButtonChannelCreate"].PerformClick();
			Assert.Equal(2, Tree.Nodes.Count);
			Assert.Same(Tree.Nodes[1], Tree.SelectedNode);

			Select(Tree.Nodes[0]);
			oChannel.DropDownItems["toolButtonChannelDelete"].PerformClick();

			Assert.Single(Tree.Nodes);
			Assert.Empty(Tree.Nodes[0].Nodes);
		}

		[Fact]
		public void DeletionAsksFirstWhenTheOptionIsOn()
		{
			Options.Main.ConfirmTopicDelete = true;
			Start();
			Select(Tree.Nodes[0].Nodes[0]);

			string strNo = Ui.Answer(() => Click("menuEdit", "menuEditTopicDelete"), f => Ui.Press(f, "No"));
			Assert.NotNull(strNo);
			Assert.Single(Tree.Nodes[0].Nodes);

			Ui.Answer(() => Click("menuEdit", "menuEditTopicDelete"), f => Ui.Press(f, "Yes"));
			Assert.Empty(Tree.Nodes[0].Nodes);
		}

		[Fact]
		public void EditingTheTitleRenamesTheNodeAndMarksTheFileChanged()
		{
			Start();
			Select(Tree.Nodes[0].Nodes[0]);

			SetTitle("Hello");
			Ui.Find<TextBox>(m_oForm, "textBoxLink").Text = "http://example.org/hello";

			Assert.Equal("Hello", Tree.Nodes[0].Nodes[0].Text);
			Assert.True(Structure.FileRSS.Changed);
			KeyValue oItem = Structure.FileRSS.Channels[0].Values.Find(v => v.Name == "item");
			Assert.Equal("http://example.org/hello", oItem.Values.Get("link", ""));
		}

		[Fact]
		public void SaveThenOpenRecentGivesTheSameFileAndListsItOnce()
		{
			Start();
			Select(Tree.Nodes[0].Nodes[0]);
			SetTitle("Saved message");
			SaveTo(PathOf("saved.xml"));
			Click("menuFile", "menuFileSave");
			Click("menuFile", "menuFileNew");
			Assert.Equal("Message", Tree.Nodes[0].Nodes[0].Text);

			ToolStripMenuItem oRecent = Ui.Menu(m_oForm, "menuFile", "menuFileOpenRecent");
			Assert.Single(oRecent.DropDownItems);
			Options.Main.AutoSave = true;
			Structure.FileRSS.FilePath = PathOf("edited.xml");
			Select(Tree.Nodes[0].Nodes[0]);
			SetTitle("Edited");
			oRecent.DropDownItems[0].PerformClick();

			Assert.Equal("Saved message", Tree.Nodes[0].Nodes[0].Text);
			Assert.Equal(PathOf("saved.xml"), Structure.FileRSS.FilePath);
			Assert.Equal(new[] { "Edited" }, SavedItemTitles(PathOf("edited.xml")));
		}

		[Fact]
		public void OpenAndSaveAsGoThroughTheFileDialogs()
		{
			File.WriteAllText(PathOf("in.xml"), "<rss version=\"2.0\"><channel><title>In</title><item><title>X</title></item></channel></rss>");
			File.WriteAllText(PathOf("bad.xml"), "not xml");
			Start();
			Select(Tree.Nodes[0].Nodes[0]);
			SetTitle("Unsaved");
			Ui.Answer(() => Click("menuFile", "menuFileOpen"), f => Ui.Press(f, "Cancel"));
			Assert.Equal("Unsaved", Structure.FileRSS.Channels[0].Values[3].Values.Get("title", ""));

			Ui.Answer(() => Click("menuFile", "menuFileOpen"), f => Ui.ChooseFile(f, PathOf("bad.xml")), m => Ui.Press(m, "OK"));
			Assert.Equal(Structure.FileRSS.Channels.Count, Tree.Nodes.Count);

			Ui.Answer(() => Click("menuFile", "menuFileOpen"), f => Ui.ChooseFile(f, PathOf("in.xml")));
			Assert.Equal("In", Tree.Nodes[0].Text);

			Ui.Answer(() => Click("menuFile", "menuFileSaveAs"), f => Ui.ChooseFile(f, PathOf("out.xml")));
			Assert.Equal(new[] { "X" }, SavedItemTitles(PathOf("out.xml")));
		}

		[Fact]
		public void ChangesAreSavedOnNewOnlyWhenAutoSaveIsOn()
		{
			Start();
			Structure.FileRSS.FilePath = PathOf("auto.xml");
			Select(Tree.Nodes[0].Nodes[0]);
			SetTitle("Kept");
			Click("menuFile", "menuFileNew");
			Assert.False(File.Exists(PathOf("auto.xml")));

			Options.Main.AutoSave = true;
			Structure.FileRSS.FilePath = PathOf("auto.xml");
			Select(Tree.Nodes[0].Nodes[0]);
			SetTitle("Kept");
			Click("menuFile", "menuFileNew");

			Assert.Equal(new[] { "Kept" }, SavedItemTitles(PathOf("auto.xml")));
		}

		[Fact]
		public void OptionsCheckBoxesAreStored()
		{
			Start();

			Ui.Answer(() => Click("menuTools", "menuToolsOptions"), f =>
			{
				Ui.Find<CheckBox>(f, "checkBoxAutoSave").Checked = true;
				Ui.Find<CheckBox>(f, "checkBoxConfirmTopicDelete").Checked = true;
				Ui.Press(f, "Close");
			});

			Assert.True(Options.Main.AutoSave);
			Assert.True(Options.Main.ConfirmTopicDelete);
			Assert.False(Options.Main.AutoLoad);
		}

		[Fact]
		public void AboutOpens()
		{
			Start();
			string strAbout = null;
			string strDialog = Ui.Answer(() => Click("menuHelp", "menuHelpAbout"), f =>
			{
				strAbout = Ui.Find<Label>(f, "labelProduct").Text + "\n" + Ui.Find<Label>(f, "labelAbout").Text;
				f.Close();
			});
			Assert.Equal("FormAbout", strDialog);
			Assert.StartsWith("MELSALIO-RssTools\nVersion 1.3.1\r\n", strAbout);
		}

		[Fact]
		public void ExitClosesAndRemembersTheFile()
		{
			Start();
			Structure.FileRSS.FilePath = PathOf("exit.xml");

			Click("menuFile", "menuFileExit");

			Assert.False(m_oForm.Visible);
			Assert.Equal(PathOf("exit.xml"), Options.Main.LastPath);
		}

		[Fact]
		public void ValuesSurviveEscapingAndCDataRoundTrip()
		{
			File.WriteAllText(PathOf("cdata.xml"), "<rss version=\"2.0\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\"><channel><title>T &amp; U &amp;lt;</title>" +
				"<item><title>Q</title><!-- note --><description><![CDATA[<p>x &amp; y</p>]]></description>" +
				"<dc:creator>Ann</dc:creator><enclosure url=\"http://example.org/a.mp3\" length=\"1\" type=\"audio/mpeg\" /></item></channel></rss>");
			MELSALIO.RSS.Classes.File oFile = new MELSALIO.RSS.Classes.File();
			Assert.True(oFile.FromXmlFile(PathOf("cdata.xml")));
			KeyValue oItem = oFile.Channels[0].Values[1];
			Assert.Equal("T & U &lt;", oFile.Channels[0].Values.Get("title", ""));
			Assert.Equal("<p>x &amp; y</p>", oItem.Values.Get("description", ""));

			Assert.True(oFile.ToXmlFile(PathOf("again.xml")));
			MELSALIO.RSS.Classes.File oAgain = new MELSALIO.RSS.Classes.File();
			Assert.True(oAgain.FromXmlFile(PathOf("again.xml")));
			Assert.Equal("<p>x &amp; y</p>", oAgain.Channels[0].Values[1].Values.Get("description", ""));
			Assert.Equal("T & U &lt;", oAgain.Channels[0].Values.Get("title", ""));
			Assert.Equal("Ann", oAgain.Channels[0].Values[1].Values.Get("dc:creator", ""));
			XmlDocument oSaved = new XmlDocument();
			oSaved.Load(PathOf("again.xml"));
			Assert.Equal("http://example.org/a.mp3", oSaved.SelectSingleNode("/rss/channel/item/enclosure/@url").Value);
		}

		[Fact]
		public void NonRssFilesAreRefused()
		{
			File.WriteAllText(PathOf("feed.xml"), "<feed><title>Atom</title></feed>");
			Assert.False(new MELSALIO.RSS.Classes.File().FromXmlFile(PathOf("feed.xml")));
			Assert.False(new MELSALIO.RSS.Classes.File().FromXmlFile(PathOf("none.xml")));
		}

		[Fact]
		public void RssAndAtomDatesAreFormattedAndParsed()
		{
			DateTime oDate = new DateTime(2008, 1, 2, 1, 22, 33);
			Assert.Equal("Wed, 02 Jan 2008 01:22:33 GMT", Common.DateTimeToString(oDate));

			DateTime oParsed;
			Assert.True(Common.StringToDateTime("Wed, 02 Jan 2008 01:22:33 GMT", out oParsed));
			Assert.Equal(oDate, oParsed);
			Assert.True(Common.StringToDateTime("02 Jan 2008", out oParsed));
			Assert.Equal(new DateTime(2008, 1, 2), oParsed);
			Assert.True(Common.StringToDateTime("2008-01-02T01:22:33Z", out oParsed));
			Assert.Equal(oDate, oParsed);
			Assert.True(Common.StringToDateTime("Wed, 01 Jan 2008 22:22:33 -0300", out oParsed));
			Assert.Equal(oDate, oParsed);
			Assert.True(Common.StringToDateTime("Tue, 01 Jan 2008 20:22:33 EST", out oParsed));
			Assert.Equal(oDate, oParsed);
			Assert.True(Common.StringToDateTime("2008-01-02T04:22:33+03:00", out oParsed));
			Assert.Equal(oDate, oParsed);
			Assert.False(Common.StringToDateTime("garbage", out oParsed));
		}
	}
}
