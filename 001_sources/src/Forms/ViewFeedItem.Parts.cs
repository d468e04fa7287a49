using System.Net;
using System.Windows.Forms;
using MELSALIO.RSS.Classes.IO;
using MELSALIO.RSS.Classes.Localization;

namespace MELSALIO.RSS.Forms
{
	/// <summary>
	/// The title, date and author of the message shown by ViewFeedItem
	/// </summary>
	internal sealed class SummaryStrip : Label
	{
		private Item m_oItem = null;

		public SummaryStrip()
		{
			this.UseMnemonic = false;
		}

		public bool BindItem(Item oItem)
		{
			m_oItem = oItem;
			if (oItem == null)
			{
				this.Text = "";
				return false;
			}

			Localizer oLoc = Localizer.Main;
			this.Text = oItem.Title + "\r\n" + oLoc.Get("Forms-Reader-Views-FeedItem-Date", "Date") + ": " + oItem.Date;
			if (oItem.Author.Length > 0)
				this.Text += "    " + oLoc.Get("Forms-Reader-Views-FeedItem-Author", "Author") + ": " + oItem.Author;
			return true;
		}

		public void RefreshLocalizedText()
		{
			this.BindItem(m_oItem);
		}
	}

	/// <summary>
	/// The page of the message shown by ViewFeedItem
	/// </summary>
	internal sealed class HtmlRenderer
	{
		public string Render(Item oItem)
		{
			string strHtml = "<html><head><title>" + WebUtility.HtmlEncode(oItem.Title) + "</title></head><body>";
			strHtml += "<h3><a href=\"" + WebUtility.HtmlEncode(oItem.Link) + "\">" + WebUtility.HtmlEncode(oItem.Title) + "</a></h3>";
			strHtml += "<p>" + WebUtility.HtmlEncode(oItem.Date);
			if (oItem.Author.Length > 0)
				strHtml += " &mdash; " + WebUtility.HtmlEncode(oItem.Author);
			strHtml += "</p><div>" + oItem.Description + "</div></body></html>";
			return strHtml;
		}
	}
}
