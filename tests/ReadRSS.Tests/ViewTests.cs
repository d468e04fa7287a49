using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using File = System.IO.File;
using MELSALIO.Classes.IO;
using MELSALIO.RSS.Classes.IO;
using MELSALIO.RSS.Controls.Tabs;
using MELSALIO.RSS.Forms;
using Xunit;

namespace RssTools.Tests
{
	public class ViewTests
	{
		public static Item ItemFrom(string strXml)
		{
			XmlDocument oDoc = new XmlDocument();
			oDoc.LoadXml(strXml);
			Item oItem = new Item();
			Assert.True(oItem.FromXmlNode(oDoc.DocumentElement));
			return oItem;
		}

		private static object Call(object oTarget, string strMethod, params object[] arrArgs)
		{
			return oTarget.GetType().GetMethod(strMethod, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(oTarget, arrArgs);
		}

		/// <summary>Puts stubs/xdg-open first on PATH; returns the file it writes to.</summary>
		public static string UseOpenerStandIn()
		{
			DirectoryInfo oDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			while (!Directory.Exists(Path.Combine(oDir.FullName, "stubs"))) oDir = oDir.Parent;
			string strLog = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
			Environment.SetEnvironmentVariable("PATH", Path.Combine(oDir.FullName, "stubs") + ":" + Environment.GetEnvironmentVariable("PATH"));
			Environment.SetEnvironmentVariable("XDG_OPEN_LOG", strLog);
			return strLog;
		}

		public static string[] Opened(string strLog)
		{
			for (int i = 0; i < 100 && !File.Exists(strLog); i++) Thread.Sleep(50);
			Thread.Sleep(100);
			return File.ReadAllLines(strLog);
		}

		[Fact]
		public void SelectingATabChecksItAndUnchecksTheOthers()
		{
			TabStrip oStrip = new TabStrip();
			TabStripButton oFirst = new TabStripButton();
			TabStripButton oSecond = new TabStripButton(new System.Drawing.Bitmap(16, 16));
			oStrip.Items.AddRange(new ToolStripItem[] { oFirst, oSecond, new ToolStripButton("Close") });

			oStrip.SelectedTab = oFirst;
			oStrip.SelectedTab = oSecond;

			Assert.Same(oSecond, oStrip.SelectedTab);
			Assert.True(oSecond.Checked);
			Assert.False(oFirst.Checked);
		}

		[Fact]
		public void AMessagePreviewShowsItsTextAndHandsLinksOn()
		{
			ViewFeedItem oView = new ViewFeedItem();
			string strOpened = null;
			oView.OpenWebPage += delegate(string strUrl) { strOpened = strUrl; };
			Item oItem = ItemFrom("<item><title>Fish &amp; &lt;Chips&gt;</title><link>http://127.0.0.1/fish</link>" +
				"<description>&lt;b&gt;Bold&lt;/b&gt; text</description><author>Cook</author></item>");

			Assert.True(oView.FromFeedItem(oItem));
			Assert.StartsWith("Fish & <Chips>\r\n", Ui.Find<Label>(oView, "summaryStrip").Text);
			string strPage = (string)Call(oView.GetType().GetField("htmlRenderer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oView), "Render", oItem);
			Assert.Contains("Fish &amp; &lt;Chips&gt;", strPage);
			Assert.Contains("<b>Bold</b> text", strPage);
			Assert.Contains("Cook", strPage);

			WebBrowserNavigatingEventArgs oBlank = new WebBrowserNavigatingEventArgs(new Uri("about:blank"), "");
			Call(oView, "OnNavigating", null, oBlank);
			WebBrowserNavigatingEventArgs oLink = new WebBrowserNavigatingEventArgs(new Uri("http://127.0.0.1/fish"), "");
			Call(oView, "OnNavigating", null, oLink);
			Assert.False(oBlank.Cancel);
			Assert.True(oLink.Cancel);
			Assert.Equal("http://127.0.0.1/fish", strOpened);

			Assert.False(oView.FromFeedItem(null));
			Assert.Equal("", Ui.Find<Label>(oView, "summaryStrip").Text);
		}

		[Fact]
		public void AnArticleOpensTheMessageLink()
		{
			ViewArticle oView = new ViewArticle();

			Assert.True(oView.FromFeedItem(ItemFrom("<item><title>T</title><link>http://127.0.0.1/article</link></item>")));
			Assert.Equal("http://127.0.0.1/article", oView.Controls.OfType<ToolStrip>().Single().Items["txtAddress"].Text);
			Assert.False(oView.FromWebPage(""));
		}

		[Fact]
		public void MailGoesToTheDesktopAsAnEscapedMailtoAddress()
		{
			string strLog = UseOpenerStandIn();

			Assert.True(new MailStarter().StartMail("", "", "", "Fish & Chips", "http://127.0.0.1/a b", ""));

			Assert.Equal(new[] { "mailto:?subject=Fish%20%26%20Chips&body=http%3A%2F%2F127.0.0.1%2Fa%20b" }, Opened(strLog));
		}
	}
}
