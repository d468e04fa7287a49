using System;
using System.Diagnostics;

namespace MELSALIO.Classes.IO
{
	/// <summary>
	/// Starts a new message in the desktop's mail program through a mailto: address
	/// </summary>
	public class MailStarter
	{
		public bool StartMail(string strTo, string strCc, string strBcc, string strSubject, string strBody, string strAttachment)
		{
			string strParts = Part("cc", strCc) + Part("bcc", strBcc) + Part("subject", strSubject) + Part("body", strBody) + Part("attachment", strAttachment);
			string strMail = "mailto:" + Uri.EscapeDataString(strTo ?? "");
			if (strParts.Length > 0)
				strMail += "?" + strParts.Substring(1);

			return ProcessLauncher.Launch(strMail);
		}

		private static string Part(string strName, string strValue)
		{
			if (string.IsNullOrEmpty(strValue))
				return "";
			return "&" + strName + "=" + Uri.EscapeDataString(strValue);
		}
	}

	/// <summary>
	/// Hands an address to the desktop: the shell on Windows, xdg-open elsewhere
	/// </summary>
	public static class ProcessLauncher
	{
		public static bool Launch(string strUrl)
		{
			try
			{
				if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				{
					Process.Start(strUrl);
				}
				else
				{
					ProcessStartInfo oInfo = new ProcessStartInfo("xdg-open", "\"" + strUrl + "\"");
					oInfo.UseShellExecute = false;
					Process.Start(oInfo);
				}
				return true;
			}
			catch
			{
			}
			return false;
		}
	}
}
