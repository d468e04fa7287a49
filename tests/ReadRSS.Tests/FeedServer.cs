using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RssTools.Tests
{
	/// <summary>
	/// A feed server on 127.0.0.1 for the tests: serves the documents a test puts into Pages;
	/// a path without a page answers 500.
	/// </summary>
	sealed class FeedServer : IDisposable
	{
		private readonly Dictionary<string, string> Pages = new Dictionary<string, string>();
		public readonly string Address;
		private readonly HttpListener m_oListener = new HttpListener();

		public FeedServer()
		{
			TcpListener oFree = new TcpListener(IPAddress.Loopback, 0);
			oFree.Start();
			int nPort = ((IPEndPoint)oFree.LocalEndpoint).Port;
			oFree.Stop();

			Address = "http://127.0.0.1:" + nPort + "/";
			m_oListener.Prefixes.Add(Address);
			m_oListener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		private void Serve()
		{
			while (m_oListener.IsListening)
			{
				HttpListenerContext oContext;
				try { oContext = m_oListener.GetContext(); }
				catch { return; }

				string strPage;
				lock (Pages) Pages.TryGetValue(oContext.Request.Url.AbsolutePath, out strPage);
				oContext.Response.StatusCode = strPage == null ? 500 : 200;
				byte[] arrBody = Encoding.UTF8.GetBytes(strPage ?? "error");
				oContext.Response.ContentType = "application/xml";
				oContext.Response.OutputStream.Write(arrBody, 0, arrBody.Length);
				oContext.Response.Close();
			}
		}

		public void Put(string strPath, string strPage)
		{
			lock (Pages) Pages[strPath] = strPage;
		}

		public static string Rss(params string[] arrTitles)
		{
			StringBuilder oXml = new StringBuilder("<rss version=\"2.0\"><channel><title>Local news</title>");
			for (int i = 0; i < arrTitles.Length; i++)
				oXml.Append("<item><title>" + arrTitles[i] + "</title><link>http://127.0.0.1/" + arrTitles[i] +
					"</link><description>About " + arrTitles[i] + "</description><pubDate>Wed, 02 Jan 2008 0" + i + ":00:00 GMT</pubDate></item>");
			return oXml.Append("</channel></rss>").ToString();
		}

		public void Dispose()
		{
			m_oListener.Close();
		}
	}
}
