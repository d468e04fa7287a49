/*
 * Downloads one Feed at a time through a single WebClient into the feed's temporary file.
 * StartDownload marks the feed, rewrites unknown URL schemes to http and starts an asynchronous
 * download with the feed as user state. Download_Completed passes the file to the feed's
 * File.AppendFile and deletes it. It fills an empty title from the first channel, records the time
 * and clears the mark, then calls OnChanged when something changed and raises _completed with the
 * feed as sender. The worker counts as busy from StartDownload until _current is cleared at the
 * very end, after the handlers have run.
 */
using System;
using System.Net;
using MELSALIO.RSS.Classes.Reader;

public sealed class DownloadWorker
{
    private WebClient _client = new WebClient();

    private EventHandler _completed;

    private Feed _current;

    //-------------------

    public DownloadWorker()
    {
        _client.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(Download_Completed);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddCompletedHandler(EventHandler value)
    {
        _completed += value;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveCompletedHandler(EventHandler value)
    {
        _completed -= value;
    }

    public bool IsBusy()
    {
        return null != _current;
    }

    public void StartDownload(Feed value)
    {
        if (value == null)
        {
            return;
        }

        _current = value;
        _current.Update.SetMarked(true);
        string textUrl = _current.Url;
        int schemeEnd = textUrl.IndexOf("://");
        if (schemeEnd >= 0)
        {
            string scheme = textUrl.Substring(0, schemeEnd);
            string address = textUrl.Substring(schemeEnd + 3);

            if (string.Compare(scheme, "http", true) != 0 && string.Compare(scheme, "https", true) != 0 && string.Compare(scheme, "ftp", true) != 0 && string.Compare(scheme, "file", true) != 0)
            {
                textUrl = "http://" + address;
            }
        }

        try
        {
            Uri url = new Uri(textUrl);
            string localFilepath = value.GetFilePathTemp();
            // A leftover temp file is removed before the new download writes to that path.
            if (System.IO.File.Exists(localFilepath))
            {
                System.IO.File.Delete(localFilepath);
            }
            _client.DownloadFileAsync(url, localFilepath, _current);
        }
        catch
        {
            // A failure to start, such as a malformed URI, records the time and frees the worker
            // without raising _completed.
            _current.Update.SetTimestamp(DateTime.Now);
            _current.Update.SetMarked(false);
            _current = null;
        }
    }

    private void Download_Completed(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
    {
        // Completions whose user state is not the current feed are ignored.
        if (_current != e.UserState)
        {
            return;
        }

        if (e.Error != null || e.Cancelled)
        {
            _current.Update.SetTimestamp(DateTime.Now);
            _current.Update.SetMarked(false);

            if (null != _completed)
            {
                _completed(_current, null);
            }

            _current = null;
            return;
        }

        string filePath = _current.GetFilePathTemp();
        bool keepRecentOnly = false;
        int keepMessages = _current.KeepMessages;
        // Example: if KeepMessages equals c_nKeepDefault and the option holds c_nKeepRecent,
        // keepRecentOnly becomes true.
        if (keepMessages == Feed.c_nKeepDefault)
        {
            keepMessages = MELSALIO.RSS.Classes.Options.Main.DefaultMessageHistory;
        }
        if (keepMessages == Feed.c_nKeepRecent)
        {
            keepRecentOnly = true;
        }

        bool changed = _current.File.AppendFile(filePath, keepRecentOnly);

        System.IO.File.Delete(filePath);
        if (_current.Title.Length < 1 && _current.File.Channels.Count > 0)
        {
            _current.Title = _current.File.Channels[0].Title;
            changed = true;
        }

        _current.Update.SetTimestamp(DateTime.Now);
        _current.Update.SetMarked(false);

        if (changed)
        {
            _current.OnChanged(true);
        }

        if (null != _completed)
        {
            _completed(_current, null);
        }

        _current = null;
    }
}
