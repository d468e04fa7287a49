using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MELSALIO.RSS.Classes;
using MELSALIO.RSS.Classes.Import;
using MELSALIO.RSS.Classes.Reader;
using MELSALIO.RSS.Classes.Web;
using Xunit;

namespace RssTools.Tests
{
	public class UpdateTests : IDisposable
	{
		private readonly FeedServer m_oServer = new FeedServer();
		private readonly UpdateManager m_oManager = new UpdateManager();
		private readonly Folder m_oRoot = new Folder();

		public UpdateTests()
		{
			Options.Main.FromXmlFile("missing.Options");
			if (Directory.Exists(Feed.GetFolderPath())) Directory.Delete(Feed.GetFolderPath(), true);
			m_oManager.RootFolder.Folders.Add(m_oRoot);
			m_oManager.Working = true;
		}

		public void Dispose()
		{
			m_oManager.Working = false;
			m_oServer.Dispose();
		}

		private Feed AddFeed(string strUrl, UpdateInfo.Types eType)
		{
			Feed oFeed = new Feed();
			oFeed.Url = strUrl;
			oFeed.Update.Type = eType;
			oFeed.LoadContent();
			m_oRoot.Feeds.Add(oFeed);
			return oFeed;
		}

		private void Fetch(Feed oFeed)
		{
			DateTime oBefore = oFeed.Update.GetTimestamp();
			m_oManager.RootFolder.Feeds.Insert(0, oFeed);
			Assert.True(Ui.WaitFor(() => oFeed.Update.GetTimestamp() != oBefore));
		}

		private static string[] SavedTitles(Feed oFeed)
		{
			Assert.True(oFeed.SaveContent());
			MELSALIO.RSS.Classes.IO.File oFile = new MELSALIO.RSS.Classes.IO.File();
			Assert.True(oFile.FromXmlFile(oFeed.GetFilePath()));
			return oFile.Channels.SelectMany(c => c.Items).Where(i => i.IsVisible).Select(i => i.Title).OrderBy(t => t).ToArray();
		}

		[Fact]
		public void RssAtomAndRdfFeedsLandInTheirFilesUnderFeeds()
		{
			m_oServer.Put("/rss", FeedServer.Rss("One", "Two"));
			m_oServer.Put("/atom", "<feed xmlns=\"http://www.w3.org/2005/Atom\"><title>Atom news</title><entry><title>Three</title>" +
				"<link href=\"http://127.0.0.1/3\" /><content>Third</content><updated>2008-01-02T01:00:00Z</updated></entry></feed>");
			m_oServer.Put("/rdf", "<rdf:RDF xmlns:rdf=\"http://www.w3.org/1999/02/22-rdf-syntax-ns#\" xmlns=\"http://purl.org/rss/1.0/\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\">" +
				"<channel><title>RDF news</title></channel><item><title>Four</title><link>http://127.0.0.1/4</link><description>Fourth</description>" +
				"<dc:date>2008-01-02T01:00:00Z</dc:date></item></rdf:RDF>");
			Feed oRss = AddFeed(m_oServer.Address + "rss", UpdateInfo.Types.Never);
			Feed oAtom = AddFeed(m_oServer.Address + "atom", UpdateInfo.Types.Never);
			Feed oRdf = AddFeed(m_oServer.Address + "rdf", UpdateInfo.Types.Never);

			Fetch(oRss);
			Fetch(oAtom);
			Fetch(oRdf);

			Assert.Equal(Path.Combine(Feed.GetFolderPath(), oRss.Key), oRss.GetFilePath());
			Assert.Equal(new[] { "One", "Two" }, SavedTitles(oRss));
			Assert.Equal(new[] { "Three" }, SavedTitles(oAtom));
			Assert.Equal(new[] { "Four" }, SavedTitles(oRdf));
			Assert.Equal("Local news", oRss.Title);
			Assert.Equal("Atom news", oAtom.Title);
			Assert.Equal("RDF news", oRdf.Title);
			Assert.Equal(2, oRss.UnreadCount);
			Assert.False(File.Exists(oRss.GetFilePathTemp()));
		}

		[Fact]
		public void AMessageGoneFromTheFeedStaysUnderKeepAllAndGoesUnderKeepRecent()
		{
			m_oServer.Put("/all", FeedServer.Rss("One", "Two"));
			m_oServer.Put("/recent", FeedServer.Rss("One", "Two"));
			Feed oAll = AddFeed(m_oServer.Address + "all", UpdateInfo.Types.Never);
			oAll.KeepMessages = Feed.c_nKeepAll;
			Feed oRecent = AddFeed(m_oServer.Address + "recent", UpdateInfo.Types.Never);
			Options.Main.DefaultMessageHistory = Feed.c_nKeepRecent;
			Fetch(oAll);
			Fetch(oRecent);

			m_oServer.Put("/all", FeedServer.Rss("One"));
			m_oServer.Put("/recent", FeedServer.Rss("One").Replace("</channel>", "<item><title>Three</title><pubDate>Thu, 03 Jan 2008 00:00:00 GMT</pubDate></item>" +
				"<item><title>Four</title><pubDate>Thu, 03 Jan 2008 00:00:00 GMT</pubDate></item></channel>"));
			Fetch(oAll);
			Fetch(oRecent);

			Assert.Equal(new[] { "One", "Two" }, SavedTitles(oAll));
			Assert.Equal(new[] { "One", "Three" }, SavedTitles(oRecent));
		}

		[Fact]
		public void AFeedAddressIsFetchedOverHttp()
		{
			m_oServer.Put("/feed", FeedServer.Rss("One"));
			Feed oFeed = AddFeed(m_oServer.Address.Replace("http://", "feed://") + "feed", UpdateInfo.Types.Never);

			Fetch(oFeed);

			Assert.Equal(new[] { "One" }, SavedTitles(oFeed));
		}

		[Fact]
		public void AFailedDownloadLeavesTheMessagesAsTheyWereAndWaitsForTheInterval()
		{
			m_oServer.Put("/flaky", FeedServer.Rss("One"));
			Feed oFeed = AddFeed(m_oServer.Address + "flaky", UpdateInfo.Types.Minutes5);
			Fetch(oFeed);

			m_oServer.Put("/flaky", null);
			Options.Main.AutoUpdateFeeds = true;
			DateTime oDue = DateTime.Now.AddMinutes(-6);
			oFeed.Update.SetTimestamp(oDue);
			Feed oBadAddress = AddFeed("no address", UpdateInfo.Types.Minutes5);
			Assert.True(Ui.WaitFor(() => oFeed.Update.GetTimestamp() > oDue && oBadAddress.Update.GetTimestamp() > oDue));

			Assert.False(oFeed.Update.IsMarked());
			Assert.False(oBadAddress.Update.IsMarked());
			Assert.Equal(new[] { "One" }, SavedTitles(oFeed));
		}

		[Fact]
		public void TimedFeedsAreFetchedWhenDueButNeverOnlyWhenAskedFor()
		{
			m_oServer.Put("/timed", FeedServer.Rss("One"));
			m_oServer.Put("/default", FeedServer.Rss("One"));
			m_oServer.Put("/never", FeedServer.Rss("One"));
			Options.Main.AutoUpdateFeeds = true;
			Options.Main.DefaultUpdateTime = (int)UpdateInfo.Types.Minutes5;
			Feed oTimed = AddFeed(m_oServer.Address + "timed", UpdateInfo.Types.Hour1);
			Feed oDefault = AddFeed(m_oServer.Address + "default", UpdateInfo.Types.Default);
			Feed oNever = AddFeed(m_oServer.Address + "never", UpdateInfo.Types.Never);
			Feed oRecent = AddFeed(m_oServer.Address + "timed", UpdateInfo.Types.Hour1);
			oRecent.Update.SetTimestamp(DateTime.Now);

			Assert.True(Ui.WaitFor(() => oTimed.UnreadCount == 1 && oDefault.UnreadCount == 1));
			Assert.Equal(0, oNever.UnreadCount);
			Assert.Equal(0, oRecent.UnreadCount);

			Fetch(oNever);
			Assert.Equal(1, oNever.UnreadCount);
		}

		[Fact]
		public void OpmlImportKeepsNestedFoldersAndSkipsLeavesWithoutAddress()
		{
			string strPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".opml");
			File.WriteAllText(strPath, "<opml version=\"1.0\"><body><outline title=\"News\">" +
				"<outline title=\"Local\"><outline title=\"Town\" xmlUrl=\"http://127.0.0.1/town\" type=\"rss\" /></outline>" +
				"<outline title=\"World\" xmlUrl=\"http://127.0.0.1/world\" type=\"rss\" /><outline title=\"No address\" type=\"rss\" />" +
				"</outline></body></opml>");

			Assert.True(new OPML().ImportFile(strPath, m_oRoot));
			Assert.False(new OPML().ImportFile(strPath, m_oRoot));
			File.Delete(strPath);

			Folder oNews = m_oRoot.Folders.Single();
			Assert.Equal("News", oNews.Title);
			Assert.Equal(new[] { "World" }, oNews.Feeds.Select(f => f.Title));
			Assert.Equal(UpdateInfo.Types.Default, oNews.Feeds[0].Update.Type);
			Assert.Equal("Town", oNews.Folders.Single(f => f.Title == "Local").Feeds.Single().Title);
		}

		[Fact]
		public void UpdateTypeAndTimeSurviveTheFolderXml()
		{
			Feed oFeed = AddFeed("http://127.0.0.1/x", UpdateInfo.Types.Hour3);
			oFeed.Update.SetTimestamp(new DateTime(2020, 5, 6, 7, 8, 9));
			m_oRoot.Title = "Root";

			System.Xml.XmlDocument oDoc = new System.Xml.XmlDocument();
			oDoc.LoadXml(m_oRoot.ToXmlString());
			Folder oBack = new Folder();
			Assert.True(oBack.FromXmlNode(oDoc.FirstChild));

			Assert.Equal(UpdateInfo.Types.Hour3, oBack.Feeds[0].Update.Type);
			Assert.Equal(new DateTime(2020, 5, 6, 7, 8, 9), oBack.Feeds[0].Update.GetTimestamp());
			Assert.Equal(UpdateInfo.Types.Never, (UpdateInfo.Types)Options.Main.DefaultUpdateTime);
		}
	}
}
