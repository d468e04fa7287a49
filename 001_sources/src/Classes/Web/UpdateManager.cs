using System;
using System.Windows.Forms;
using MELSALIO.RSS.Classes.Reader;

namespace MELSALIO.RSS.Classes.Web
{
	/// <summary>
	/// Downloads feeds on the UI thread, while Working: every feed in RootFolder.Feeds once,
	/// and, with automatic updates on, every feed under RootFolder.Folders whose interval has passed.
	/// </summary>
	public class UpdateManager
	{
		#region Properties
		public Folder RootFolder
		{
			get { return m_oRootFolder; }
		}

		public bool Working
		{
			get { return m_bWorking; }
			set
			{
				m_bWorking = value;
				m_oTimer.Enabled = value;
			}
		}
		#endregion

		#region Private Members
		private Folder m_oRootFolder						= new Folder();
		private DownloadPool m_oPool						= new DownloadPool();
		private Timer m_oTimer								= new Timer();
		private bool m_bWorking								= false;
		#endregion

		#region Constructor
		public UpdateManager()
		{
			m_oTimer.Interval = 500;
			m_oTimer.Tick += new EventHandler(Timer_Tick);
		}
		#endregion

		#region Methods
		private void Timer_Tick(object sender, EventArgs e)
		{
			m_oPool.Resize(Options.Main.AutoUpdateConnections);

			// Feeds asked for now
			while(m_oRootFolder.Feeds.Count > 0)
			{
				if(!m_oRootFolder.Feeds[0].Update.IsMarked() && !this.StartDownload(m_oRootFolder.Feeds[0]))
					return;
				m_oRootFolder.Feeds.RemoveAt(0);
			}

			if(!Options.Main.AutoUpdateFeeds)
				return;

			// Feeds whose interval has passed
			for(int i = 0; i < m_oRootFolder.Folders.Count; i++)
			{
				Feeds oFeeds = m_oRootFolder.Folders[i].GetFeeds();
				for(int j = 0; j < oFeeds.Count; j++)
				{
					if(oFeeds[j].Update.IsMarked() || !IsDue(oFeeds[j]))
						continue;
					if(!this.StartDownload(oFeeds[j]))
						return;
				}
			}
		}

		private static bool IsDue(Feed oFeed)
		{
			UpdateInfo.Types eType = oFeed.Update.Type;
			if(eType == UpdateInfo.Types.Default)
				eType = (UpdateInfo.Types)Options.Main.DefaultUpdateTime;
			if(eType == UpdateInfo.Types.Never || eType == UpdateInfo.Types.Default)
				return false;

			return DateTime.Now >= oFeed.Update.GetTimestamp().AddMinutes((int)eType);
		}

		private bool StartDownload(Feed oFeed)
		{
			int nIndex = m_oPool.FindIdleIndex();
			if(nIndex < 0)
				return false;

			m_oPool[nIndex].StartDownload(oFeed);
			return true;
		}
		#endregion
	}
}
